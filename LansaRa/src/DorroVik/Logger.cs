/*
 * Provides logging and console prompts for a console-based setup. Log prints each line, keeps it
 * in setupLog and appends it with a timestamp to the log file through a chain of background tasks.
 * LogError logs an exception's message and stack trace, then follows its inner exceptions. Alert
 * only prints its text, while AlertQuestion loops until it gets a yes or no answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;


namespace DorroVik
{
	public static class Logger
	{
		/// <summary>
		/// The list also serves as the lock that guards itself and the logFileTask chain.
		/// </summary>
		internal static List<string> setupLog = new List<string>();
		private static Task logFileTask = Task.CompletedTask;
		internal static void Log(string log)
		{
			Console.WriteLine(log);
			lock (setupLog)
			{
				setupLog.Add(log);
				// Each call queues its file write behind the previous one, in the order of the
				// calls, with up to three tries 200 ms apart; a line that still fails is dropped
				// silently.
				// Writing to the Log file needs to be sequential but in a background thread
				logFileTask = logFileTask.ContinueWith(previous =>
				{
					for (int i = 0; i < 3; i++)
					{
						try
						{
							// Each line gets a prefix of day.month.year and hours:minutes:seconds
							// in square brackets.
							File.AppendAllText(UserConfigurations.LogFilePath, DateTime.Now.ToString("[dd.MM.yyyy HH:mm:ss] ") + log + "\n");
						} catch {
							System.Threading.Thread.Sleep(200);
							continue;
						}
						break;
					}
				}, TaskScheduler.Default);
			}
		}
		/// <summary>
		/// The depth check stops after five inner levels, so at most six exceptions are logged per
		/// call.
		/// </summary>
		internal static void LogError(Exception e, int depth = 0)
		{
			Log(e.Message + "\n" + e.StackTrace);
			if (e.InnerException != null && depth < 5)
			{
				Log("Inner Exception:");
				LogError(e.InnerException, depth + 1);
			}
		}
        internal enum AlertStyle
        {
            Info,
            Warning,
            Error
        }
        /// <summary>
        /// Caption and style are ignored; only the text is printed.
        /// </summary>
        internal static void Alert(string text, string caption = null, AlertStyle alertStyle = AlertStyle.Info)
		{
            Console.WriteLine(text);
        }
        internal enum AlertQuestionStyle
		{
			YesNo,
			OKCancel
		}
		/// <summary>
		/// The question style does not change the prompt, which always asks "(yes/no)". Error text
		/// is shown in red and Warning text in yellow, and the colour is reset before the prompt.
		/// </summary>
		internal static bool AlertQuestion(string text, string caption, AlertQuestionStyle alertQuestionStyle, AlertStyle alertStyle = AlertStyle.Info, bool? defaultValue = null)
		{
			while (true)
			{
				if (alertStyle == AlertStyle.Error)
				{
					Console.ForegroundColor = ConsoleColor.Red;
				}
				else if (alertStyle != AlertStyle.Info)
				{
					Console.ForegroundColor = ConsoleColor.Yellow;
				}
				if (caption != null)
				{
					Console.WriteLine(caption);
				}
				Console.WriteLine(text);
				Console.ResetColor();
				Console.Write("(yes/no)");
				if (defaultValue.HasValue)
				{
					Console.Write(" [default is " + (defaultValue.Value ? "yes" : "no") + "]");
				}
				Console.Write(":");
				// Input is trimmed and lowercased. Empty input returns the default when one is
				// given; "yes", "ye" or "y" give true; "no" or "n" give false; anything else
				// repeats the question.
				string userInput = Console.ReadLine().Trim().ToLower();
				if (defaultValue.HasValue && string.IsNullOrWhiteSpace(userInput))
				{
					return defaultValue.Value;
				}
				else
				{
					switch (userInput)
					{
						case "yes":
						case "ye":
						case "y":
							return true;
						case "no":
						case "n":
							return false;
					}
				}
			}
		}
	}
}

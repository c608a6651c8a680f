/*
 * Lazily builds the app's Serilog logger on first access to Logger, installs it as the global
 * Log.Logger, and writes daily-rolling files into the logs folder, keeping ten.
 */
using Serilog;
using System.IO;

namespace Waiter.Mobile.Core.Infrastructure.Logging
{
	public static class AppLogger
	{
		private const int _filesToKeep = 10;
		private const string _fileName = "Log-Waiter-.log";

		private static ILogger _logger;
		public static ILogger Logger => _logger ?? (_logger = CreateLogger());

		private static ILogger CreateLogger()
		{
			// Ensures the logs folder exists before the file sink is configured against a path
			// inside it.
			CreateLogsFolder();

			var template = GetTemplate();

			var logger = new LoggerConfiguration()
				.Destructure.With(new ReadableObjectsDestructuringPolicy())
				.Enrich.WithThreadId()
				.MinimumLevel.Information()
				.WriteTo.File(path: Path.Combine(LogFilesManager.LogsFolder, _fileName),
							  outputTemplate: template,
							  rollingInterval: RollingInterval.Day,
							  retainedFileCountLimit: _filesToKeep)
				.CreateLogger();

			Log.Logger = logger;

			return logger;
		}

		private static void CreateLogsFolder()
		{
			Directory.CreateDirectory(LogFilesManager.LogsFolder);
		}

		public static string GetTemplate()
		{
			// Each message is indented 37 spaces on the line below its timestamp, level, thread
			// and source header.
			const int PaddingLength = 37;

			var paddingFormat = new string(' ', PaddingLength);

			return "[{Timestamp:yyyy-MM-dd HH:mm:ss,fff}] {Level:u4} [{ThreadId}] - {SourceContext}{NewLine}" +
										paddingFormat + "{Message}{NewLine}{Exception}";
		}
	}
}

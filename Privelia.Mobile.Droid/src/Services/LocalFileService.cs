using System;
using System.IO;
using Privelia.Mobile.Services.Contracts;

namespace Privelia.Mobile.Droid.Services
{
	/// <summary>
	/// Android implementation of the <see cref="ILocalFileService"/>: files are kept in the app's private folder.
	/// </summary>
	public class LocalFileService : ILocalFileService
	{
		/// <inheritdoc cref="ILocalFileService"/>
		public string SqliteFilename
		{
			// A bare file name; GetLocalFileName turns it into a full path.
			get { return "privelia.db3"; }
		}

		/// <inheritdoc cref="ILocalFileService"/>
		public string GetLocalFileName(string filename)
		{
			// On Android, Personal maps to the app's private files folder.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), filename);
		}

		/// <inheritdoc cref="ILocalFileService"/>
		public bool LocalFileExists(string path)
		{
			return File.Exists(path);
		}

		/// <inheritdoc cref="ILocalFileService"/>
		public string GetDiagnosticsFileName()
		{
			// The log items are kept in the database.
			return GetLocalFileName(SqliteFilename);
		}

		/// <inheritdoc cref="ILocalFileService"/>
		public bool SafeDeleteFile(string filepath)
		{
			try
			{
				// A missing file counts as deleted; false only when deleting throws.
				if (File.Exists(filepath))
				{
					File.Delete(filepath);
				}

				return true;
			}
			catch (Exception ex)
			{
				Logger.Current.Warning("Could not delete file {0}", ex, filepath);
				return false;
			}
		}

		/// <inheritdoc cref="ILocalFileService"/>
		public Stream GetFileStream(string filePath)
		{
			// FileShare.ReadWrite lets other handles keep writing the file while it is read.
			return new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		}

		/// <inheritdoc cref="ILocalFileService"/>
		public long GetFileLength(string videoPath)
		{
			// Throws FileNotFoundException when the file does not exist.
			return new FileInfo(videoPath).Length;
		}
	}
}

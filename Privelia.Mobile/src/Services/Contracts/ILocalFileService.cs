/*
 * File helpers: local path building, existence checks, deletion that reports success as a bool,
 * stream access, and lengths as long.
 */
using System.IO;

namespace Privelia.Mobile.Services.Contracts
{
	public interface ILocalFileService
	{
		string SqliteFilename { get; }

		string GetLocalFileName(string filename);

		bool LocalFileExists (string path);

		string GetDiagnosticsFileName();

		bool SafeDeleteFile (string filepath);	

		Stream GetFileStream (string filePath);
		long GetFileLength (string videoPath);
	}
}

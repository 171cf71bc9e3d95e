/*
 * Resolves Android content and document URIs to file-system paths, extracts zip archives into a
 * folder, and checks for root access. GetRealPathFromUri chooses a helper by URI authority or
 * scheme. Each helper either builds a path from the document id or asks the content resolver for
 * the "_data" column. Extract copies every file entry of an archive under the destination folder
 * in BufferSize chunks, rejects entries that resolve outside it, and reports the written paths in
 * a WorkflowResponse.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Java.Util;
using Java.Util.Zip;
using TorreRix.Engine;
using Process = Java.Lang.Process;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TorreRix.Engine.Tools;
using Uri = Android.Net.Uri;


namespace TorreRix.AndroidMobile.Tools
{
	internal static class RootDetector
	{
		/// <summary>
		/// For more information goto https://stackoverflow.com/questions/1101380/determine-if-running-on-a-rooted-device
		/// </summary>
		internal static bool IsDeviceRooted()
		{
			// Any failure counts as not rooted, including Exec throwing when no su binary exists.
			try
			{
				Process process = Java.Lang.Runtime.GetRuntime().Exec("su");

				if (process == null)
				{
					return false;
				}

				Java.IO.DataOutputStream outputStream = new Java.IO.DataOutputStream(process.OutputStream);
				Java.IO.BufferedReader inputStream = new Java.IO.BufferedReader(new Java.IO.InputStreamReader(process.InputStream));

				// The shell runs id, and its first output line contains uid=0 only when the shell
				// runs as root.
				outputStream.WriteBytes("id\n");
				outputStream.Flush();

				// ReadLine blocks until the shell prints a line or closes its output. A null
				// result means no answer, which counts as not rooted.
				string result = inputStream.ReadLine();
				bool isRooted;
				bool returnValue;

				if (result == null)
				{
					isRooted = false;
					returnValue = false;
				}
				else if (result.Contains("uid=0"))
				{
					isRooted = true;
					returnValue = true;
				}
				else
				{
					isRooted = false;
					returnValue = true;
				}

				// The shell is told to exit only when it answered with a line. After a null read
				// nothing more is written.
				if (returnValue)
				{
					outputStream.WriteBytes("exit\n");
					outputStream.Flush();
				}

				return isRooted;
			}
			catch (Java.Lang.Exception)
			{
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	internal static class FileTools
	{
		#region Fields

		/// <summary> The buffer size. </summary>
		internal  const int BufferSize = 4096;

		internal const string MediaStoreImagesMediaData = "_data";

		#endregion


		#region Internal methods

		/// <summary>
		/// Document URIs are tried first, by authority, and other URIs fall back to their scheme.
		/// Unknown authorities and schemes log a warning and return the raw URI path. Any exception
		/// is logged and yields null, so callers must handle null.
		/// </summary>
		internal static string GetRealPathFromUri(Uri uri)
		{
			try
			{
				if (DocumentsContract.IsDocumentUri(AndroidContext.GetAndroidContentContext(), uri))
				{
					switch (uri.Authority)
					{
						case "com.android.externalstorage.documents":
							return GetRealPathFromExternalStorageDocumenttUri(uri);

						case "com.android.providers.downloads.documents":
							return GetRealPathFromDowloadDocumenttUri(uri);

						case "com.android.providers.media.documents":
							return GetRealPathFromMediaDocument(uri);

						default:
							((IPlatformSpecificLogger)WorkflowEngine.PlatformSpecific).LogWarn(null, "GetRealPathFromUri(): Unknown Authority: " + uri.Authority);
							return uri.Path;
					}
				}

				switch (uri.Scheme)
				{
					case "content":
						return GetRealPathFromContentResolverQuery(uri);

					case "file":
						return uri.Path;

					default:
						((IPlatformSpecificLogger)WorkflowEngine.PlatformSpecific).LogWarn(null, "GetRealPathFromUri(): Unknown Scheme: " + uri.Scheme);
						return uri.Path;
				}
			}
			catch (Exception e)
			{
				((IPlatformSpecificLogger)WorkflowEngine.PlatformSpecific).LogError(null, "FileTools::GetRealPathFromURI", e);
				return null;
			}
		}

		#endregion


		#region Private methods

		private static string GetExternalStorageDirectoryAbsolutePath()
		{
			// Primary storage paths are based on the external storage root on every version.
			return global::Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
		}

		private static string GetRealPathFromExternalStorageDocumenttUri(Uri uri)
		{
			// Only primary-volume ids are resolved. For example, "primary:Download/a.pdf" splits
			// into "primary" and "Download/a.pdf" and becomes the external storage root plus
			// "/Download/a.pdf". Ids for other volumes give null.
			string docId = DocumentsContract.GetDocumentId(uri);
			if (string.IsNullOrEmpty(docId)) return null;
			string[] split = docId.Split(':');
			if (split[0].ToLowerInvariant() == "primary")
			{
				if (split.Length <= 1) return null;
				return GetExternalStorageDirectoryAbsolutePath() + "/" + split[1];
			}

			return null;
		}

		private static string GetRealPathFromDowloadDocumenttUri(Uri uri)
		{
			// The downloads document id is parsed as a number and appended to the public downloads
			// URI. A non-numeric id makes Convert.ToInt64 throw, which GetRealPathFromUri catches
			// and turns into null.
			string docId = DocumentsContract.GetDocumentId(uri);
			if (string.IsNullOrEmpty(docId)) return null;

			return GetRealPathFromContentResolverQuery(ContentUris.WithAppendedId(Uri.Parse("content://downloads/public_downloads"), Convert.ToInt64(docId)));
		}

		private static string GetRealPathFromMediaDocument(Uri uri)
		{
			string docId = DocumentsContract.GetDocumentId(uri);
			if (string.IsNullOrEmpty(docId)) return null;

			// Media ids have the form type:rowId, so "image:42" selects the images table and
			// queries the row with _id = 42.
			string[] split = docId.Split(':');
			if (split.Length < 2) return null;

			string[] selectionArgs = { split[1] };

			Uri contentUri;
			switch (split[0])
			{
				case "image":
					contentUri = MediaStore.Images.Media.ExternalContentUri;
					break;

				case "video":
					contentUri = MediaStore.Video.Media.ExternalContentUri;
					break;

				case "audio":
					contentUri = MediaStore.Audio.Media.ExternalContentUri;
					break;

				case "document":
					contentUri = MediaStore.Files.GetContentUri("external");
					break;

				default:
					((IPlatformSpecificLogger)WorkflowEngine.PlatformSpecific).LogWarn(null, "GetRealPathFromMediaDocument(): Unknown media type: " + split[0]);
					// After the warning, an unrecognized type is still queried against the images
					// table.
					contentUri = MediaStore.Images.Media.ExternalContentUri;					
					break;
			}

			return GetRealPathFromContentResolverQuery(contentUri, "_id=?", selectionArgs);
		}

		/// <summary>
		/// Only the first row is read, and an empty result gives null. GetColumnIndexOrThrow throws
		/// when the result has no _data column.
		/// </summary>
		private static string GetRealPathFromContentResolverQuery(Uri uri, string selection = null, string[] selectionArgs = null)
		{
			string[] medias = { MediaStoreImagesMediaData };
			using (var cursor = AndroidContext.GetAndroidContentContext().ContentResolver.Query(uri, medias, selection, selectionArgs, null))
			{
				if (!cursor.MoveToFirst())
				{
					return null;
				}

				int columnIndex = cursor.GetColumnIndexOrThrow(MediaStoreImagesMediaData);
				return cursor.GetString(columnIndex);
			}
		}
		

		/// <summary>
		/// Copies the Java entry enumeration into a list so Extract can walk it with foreach.
		/// </summary>
		private static IEnumerable<ZipEntry> GetZipFiles(ZipFile zipfile)
		{
			List<ZipEntry> files = new List<ZipEntry>();
			var entries = zipfile.Entries();

			if (entries != null)
			{
				while (entries.HasMoreElements)
				{
					files.Add((ZipEntry)entries.NextElement());
				}
			}

			return files;
		}

		/// <summary>
		/// Both paths are made absolute, and the root gets a trailing separator, so "/data/out"
		/// becomes "/data/out/". Then "/data/out/../x" resolves to "/data/x", and "/data/outside/f"
		/// no longer matches by prefix, so both return false. An empty base means the current
		/// directory.
		/// </summary>
		private static bool IsInsideFolder(string basePath, string path)
		{
			string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
				root += Path.DirectorySeparatorChar;

			return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
		}

		#endregion

		/// <summary>
		/// On success, returns Succeeded with the list of written file paths. Any exception returns
		/// a failed response built from it and drops the list, while files already written stay on
		/// disk. This includes an entry outside the folder.
		/// </summary>
		internal static WorkflowResponse<List<string>> Extract(string zipFileName, string destinationPath)
		{
			WorkflowResponse<List<string>> result = new WorkflowResponse<List<string>>() {Succeeded = true, Data = new List<string>()};

			try
			{
				using (ZipFile zipfile = new ZipFile(zipFileName))
				{
					foreach (ZipEntry entry in GetZipFiles(zipfile))
					{
						// Directory entries are skipped; parent folders are created when a file
						// inside them is written.
						if (!entry.IsDirectory)
						{
							using (var zipStream = zipfile.GetInputStream(entry))
							{
								// Each path is recorded before its file is written.
								// FileMode.Create overwrites an existing file of the same name.
								var outputFileName = Path.Combine(destinationPath, entry.Name);
								if (!IsInsideFolder(destinationPath, outputFileName))
									throw new IOException("Zip entry is outside of the destination folder: " + entry.Name);

								Directory.CreateDirectory(Path.GetDirectoryName(outputFileName));
								result.Data.Add(outputFileName);

								using (FileStream outFile = new FileStream(outputFileName, FileMode.Create))
								{
									int len;
									byte[] buffer = new byte[BufferSize];
									while ((len = zipStream.Read(buffer, 0, BufferSize)) > 0)
									{
										outFile.Write(buffer, 0, len);
									}
								}
							}
						}
					}

					return result;
				}
			}
			catch (Exception e)
			{
				return new WorkflowResponse<List<string>>(e);
			}
		}
	}
}

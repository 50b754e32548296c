/*
 * Provides an LDT source whose data lives in a file that this object owns: the stream is held open
 * with no sharing, and Dispose closes it and deletes the file. The async factories copy bytes or a
 * stream into a new, uniquely named file under the system temp folder and rewind it to the start;
 * Create instead opens an existing file. If copying fails, the new file is closed and removed
 * before the error is rethrown.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone
{
	public sealed class TemporaryFileLdtSource : ILdtSource, IDisposable
	{
		public string Filename { get; }

		public Stream Data { get; private set; }

		private readonly string tempFilePath;
		
		internal TemporaryFileLdtSource(string filename, Stream data, string tempFilePath)
		{
			Filename = filename;
			Data = data;
			this.tempFilePath = tempFilePath;
		}
		
		public static async Task<TemporaryFileLdtSource> CreateAsync(string filename, byte[] data)
		{
			string tempFileName = GetTempFileName();
			System.Diagnostics.Trace.WriteLine("Temporary file created: " + tempFileName);
			
			// CreateNew throws if the name already exists, so an existing file is never
			// overwritten.
			FileStream tempFile = File.Open(tempFileName, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None);
			try
			{
				await tempFile.WriteAsync(data, 0, data.Length);
				tempFile.Seek(0, SeekOrigin.Begin);
				
				TemporaryFileLdtSource tempFileSource = new TemporaryFileLdtSource(filename, tempFile, tempFileName);
				return tempFileSource;
			}
			catch
			{
				tempFile?.Dispose();

				try
				{
					if (File.Exists(tempFileName))
					{
						File.Delete(tempFileName);
						System.Diagnostics.Trace.WriteLine("Temporary file deleted: " + tempFileName);
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Could not delete temporary file: " + tempFileName);
					System.Diagnostics.Trace.WriteLine(e.ToString());
				}

				throw;
			}
		}

		public static async Task<TemporaryFileLdtSource> CreateAsync(string filename, Stream data)
		{
			string tempFileName = GetTempFileName();
			System.Diagnostics.Trace.WriteLine("Temporary file created: " + tempFileName);
			
			FileStream tempFile = File.Open(tempFileName, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None);
			try
			{
				// The input stream must support seeking; it is read from its start whatever its
				// current position.
				data.Seek(0, SeekOrigin.Begin);
				await data.CopyToAsync(tempFile);
				tempFile.Seek(0, SeekOrigin.Begin);
				TemporaryFileLdtSource tempFileSource = new TemporaryFileLdtSource(filename, tempFile, tempFileName);
				return tempFileSource;
			}
			catch
			{
				tempFile?.Dispose();

				try
				{
					if (File.Exists(tempFileName))
					{
						File.Delete(tempFileName);
						System.Diagnostics.Trace.WriteLine("Temporary file deleted: " + tempFileName);
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Could not delete temporary file: " + tempFileName);
					System.Diagnostics.Trace.WriteLine(e.ToString());
				}

				throw;
			}
		}

		public static TemporaryFileLdtSource Create(string filename, string temporaryFilePath)
		{
			// The caller's file is taken over as is, not copied, and Dispose will delete it.
			FileStream tempFile = File.Open(temporaryFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
			try
			{
				TemporaryFileLdtSource tempFileSource = new TemporaryFileLdtSource(filename, tempFile, temporaryFilePath);
				return tempFileSource;
			}
			catch
			{				
				tempFile?.Dispose();
				tempFile = null;
				
				throw;
			}
		}

		private static string GetTempFileName()
		{
			// A new GUID per call keeps the generated names distinct.
			return Path.Combine(Path.GetTempPath(), $"lc_db_mg_{Guid.NewGuid()}.bin");
		}
		
		public void Dispose()
		{
			Data?.Dispose();
			Data = null;

			// A failed delete is only traced, so that failure doesn't escape Dispose and the file
			// may remain on disk.
			try
			{
				if (File.Exists(tempFilePath))
				{
					File.Delete(tempFilePath);
					System.Diagnostics.Trace.WriteLine("Temporary file deleted: " + tempFilePath);
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Could not delete temporary file: " + tempFilePath);
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}
	}
}

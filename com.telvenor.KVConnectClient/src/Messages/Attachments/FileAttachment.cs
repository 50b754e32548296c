/*
 * Base for attachments backed by a file. The subtype comes from the extension, and the bytes come
 * either from disk or from the caller.
 */
using System;
using System.IO;

namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// File-Attachment
	/// </summary>
	public abstract class FileAttachment : Attachment
	{
		public override String Description {get;set;}
		
		private String _Filename;

		public String Filename
		{
			get
			{
				return _Filename; 
			}
			// Setting Filename reads the whole file at once and sets Name to the file name without
			// its directory.
			set
			{
				_Filename = value;
				Name = Path.GetFileName(_Filename);
				Content = File.ReadAllBytes(_Filename);
			}
		}

		/// <summary>
		/// For example, "Scan.PDF" gives ".PDF", which becomes "pdf"; a file with no extension
		/// gives "".
		/// </summary>
		public override String Format
		{
			get 
			{
				String extension = Path.GetExtension(Filename);
				
				if(extension.IndexOf(".")>-1)
				{
					extension=extension.Substring(extension.LastIndexOf(".")+1);
				}
				
				return extension.ToLower();
			}
		}
		
		public FileAttachment (string filename)
		{
			Filename=filename;
		}

		/// <summary>
		/// Takes the bytes as given and reads nothing from disk; Name is not set here.
		/// </summary>
		public FileAttachment(string filename, byte[] content)
		{
			_Filename = filename;
			Content = content;
		}
	}
}

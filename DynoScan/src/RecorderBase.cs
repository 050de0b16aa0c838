using System.IO;

namespace DynoScan
{
	/// <summary>
	/// Base of the file recorders: holds the current file name and tells listeners when the file
	/// changes, whether another file was opened or the current one was written.
	/// </summary>
	public class RecorderBase
	{
		public delegate void FileChangedEventHandler(string fileName);

		/// <summary>
		/// Raised with the current file name when FileName is set and after each write.
		/// </summary>
		public event FileChangedEventHandler FileChanged;

		private string _fileName = "";

		public RecorderBase()
		{
		}

		/// <summary>
		/// "" until a file is opened or created. Setting it opens that file for listeners.
		/// </summary>
		public virtual string FileName
		{
			get { return _fileName; }
			set
			{
				_fileName = value;
				FireFileChanged();
			}
		}

		/// <summary>
		/// Creates (or empties) the file and makes it current without raising FileChanged: the
		/// derived recorders write a valid empty file next, and that write raises it.
		/// </summary>
		public void Create(string file)
		{
			File.Create(file).Close();
			_fileName = file;
		}

		protected void FireFileChanged()
		{
			if (FileChanged != null)
			{
				FileChanged(_fileName);
			}
		}
	}
}

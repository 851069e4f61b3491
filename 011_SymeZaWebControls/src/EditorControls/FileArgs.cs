using System;

namespace SymeZa.WebControls.EditorControls
{
	/// <summary>The data of FileBrowser.FolderCreate: the name of the new folder.</summary>
	public class FileArgs : EventArgs
	{
		private string _newFolderName;

		public FileArgs(string newFolderName)
		{
			_newFolderName = newFolderName;
		}

		public string NewFolderName
		{
			get { return _newFolderName; }
		}
	}
}

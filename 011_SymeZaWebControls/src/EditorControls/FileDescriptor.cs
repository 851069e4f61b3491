using System.Collections.Generic;

namespace SymeZa.WebControls.EditorControls
{
	/// <summary>
	/// A file or folder ("File", "Folder") of a file browser: its virtual path (folders end in
	/// "/"), the rights on it and, for a folder, its children.
	/// </summary>
	public class FileDescriptor
	{
		private string _name;
		private string _path;
		private string _type;
		private bool _canView;
		private bool _canDelete;
		private bool _canUpload;
		private long _size;
		private List<FileDescriptor> _children = new List<FileDescriptor>();

		public FileDescriptor(string name, string path, string type, bool canView, bool canDelete, bool canUpload)
			: this(name, path, type, canView, canDelete, canUpload, 0)
		{
		}

		public FileDescriptor(string name, string path, string type, bool canView, bool canDelete, bool canUpload, long size)
		{
			_name = name;
			_path = path;
			_type = type;
			_canView = canView;
			_canDelete = canDelete;
			_canUpload = canUpload;
			_size = size;
		}

		public string Name { get { return _name; } }
		public string Path { get { return _path; } set { _path = value; } }
		public string Type { get { return _type; } set { _type = value; } }
		public bool CanView { get { return _canView; } set { _canView = value; } }
		public bool CanDelete { get { return _canDelete; } set { _canDelete = value; } }
		public bool CanUpload { get { return _canUpload; } set { _canUpload = value; } }
		public long Size { get { return _size; } set { _size = value; } }
		public List<FileDescriptor> Children { get { return _children; } }

		public void AddChild(FileDescriptor child)
		{
			_children.Add(child);
		}

		/// <summary>This descriptor or the one below it with the given path, else null.</summary>
		public FileDescriptor Find(string path)
		{
			if (_path == path)
				return this;
			foreach (FileDescriptor child in _children)
			{
				FileDescriptor found = child.Find(path);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}

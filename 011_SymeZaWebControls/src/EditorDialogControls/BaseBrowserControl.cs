/*
 * Builds the file tree shown by a file-browser dialog from a list of virtual folders, flags each
 * folder with upload and delete rights, and handles the browser's delete and create-folder events.
 * The path lists are kept in ViewState so they survive postbacks. LoadFiles maps the upload and
 * delete lists to physical paths in private arrays, and IsPathInArray and both handlers need those
 * arrays, so LoadFiles must run first. Page_Load rebuilds the tree on every request, and each
 * handler rebuilds it again after changing the disk. Page_Prerender registers a startup script,
 * and InvokeMethod forwards an action to a type loaded by reflection.
 */
using System;
using System.Reflection;
using System.IO;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.SessionState;
using SymeZa.WebControls.SydaTiaUtils;
using SymeZa.WebControls.EditorControls;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace SymeZa.WebControls.EditorDialogControls
{
	#region BaseBrowserControl

	public partial class BaseBrowserControl : BaseDialogControl
	{
		#region Properties
		/// <summary>
		/// Virtual folders shown as top-level nodes. The getter prefers the ViewState copy, so a
		/// value set on an earlier request comes back on postback even though the backing field
		/// starts out empty again.
		/// </summary>
		public string[] ViewPaths
		{
			get
			{
				return (this.ViewState["ViewPaths"] != null)
					? (string[])this.ViewState["ViewPaths"] : this._viewPaths;
			}
			set
			{
				this._viewPaths = value;
				this.ViewState["ViewPaths"] = this._viewPaths;
			}
		}
		private string[] _viewPaths = new string[]{};

		/// <summary>
		/// Folders whose contents may be deleted. IsPathInArray compares against them by physical
		/// path prefix, so listing a folder also covers everything beneath it.
		/// </summary>
		public string[] DeletePaths
		{
			get
			{
				return (this.ViewState["DeletePaths"] != null)
					? (string[])this.ViewState["DeletePaths"] : this._deletePaths;
			}
			set
			{
				this._deletePaths = value;
				this.ViewState["DeletePaths"] = this._deletePaths;
			}
		}
		private string[] _deletePaths = new string[]{};

		/// <summary>
		/// Folders that allow uploads and new subfolders, matched by physical path prefix in the
		/// same way as DeletePaths.
		/// </summary>
		public string[] UploadPaths
		{
			get
			{
				return (this.ViewState["UploadPaths"] != null)
					? (string[])this.ViewState["UploadPaths"] : this._uploadPaths;
			}
			set
			{
				this._uploadPaths = value;
				this.ViewState["UploadPaths"] = this._uploadPaths;
			}
		}
		private string[] _uploadPaths = new string[]{};

		/// <summary>
		/// Entries take the form "*.jpg" and are compared with the lower-cased file extension, so
		/// they must be written in lower case to match. "*.*" accepts every file. The property is
		/// virtual so a subclass can supply its own list.
		/// </summary>
		public virtual string[] FileExtensions
		{
			get
			{
				return (this.ViewState["FileExtensions"] == null) ? this._fileExtensions : (string[])this.ViewState["FileExtensions"];
			}
			set
			{
				this._fileExtensions = value;
				this.ViewState["FileExtensions"] = this._fileExtensions;
			}
		}
		private string[] _fileExtensions = new string[]{};

		/// <summary>
		/// Kept only in a field, not in ViewState, so it goes back to true on each request unless
		/// it is set again.
		/// </summary>
		public bool ShowSubfolders
		{
			get
			{
				return this._showSubfolders;
			}
			set
			{
				this._showSubfolders = value;
			}
		}
		private bool _showSubfolders = true;

		/// <summary>
		/// Physical forms of DeletePaths and UploadPaths, filled by LoadFiles. They stay null until
		/// LoadFiles runs, and IsPathInArray throws if it is given a null array.
		/// </summary>
		private string[] _fullDeletePaths;
		private string[] _fullUploadPaths;
		public SymeZa.WebControls.EditorControls.FileBrowser fileBrowser;
		protected HtmlGenericControl divErrorMessage;


		/// <summary>
		/// Created lazily on first access from the current request, session and cache, then reused
		/// for the life of this control instance.
		/// </summary>
		internal HttpRadSessionState RadSession
		{
			get
			{
				if(this._radSession==null)this._radSession = new HttpRadSessionState(this.Request, this.Context.Session ,this.Cache);
				return this._radSession;
			}
		}
		private HttpRadSessionState _radSession;
		#endregion
		#region Fields




		public SymeZa.WebControls.EditorControls.RadTab TabHolder;
		protected bool showExpireMessage = false;
		public EditorFileTypes ManagedFileType;
		protected string UploadTempFilePath;
		protected SymeZa.WebControls.EditorControls.FileUploader fileUploader;
		protected HtmlGenericControl expireMessage;

		#endregion
		#region Methods
		/// <summary>
		/// Example: "Photo.JPG" gives ".jpg", so the method looks for "*.jpg". A file with no
		/// extension gives "*", which matches only a literal "*" entry unless "*.*" is present.
		/// </summary>
		private bool CanAcceptFileType(FileSystemInfo fsi)
		{
			return Array.IndexOf(this.FileExtensions, "*" + fsi.Extension.ToLower()) >= 0 || Array.IndexOf(this.FileExtensions, "*.*") >= 0;
		}

		/// <summary>
		/// Walks sourceDir depth first and attaches accepted files and readable subfolders to
		/// parent, then returns parent. A subfolder whose listing throws
		/// UnauthorizedAccessException is left out together with its whole subtree. If listing
		/// sourceDir itself fails, the loop is skipped and parent is returned with no children from
		/// that folder. Files that fail the extension filter still get a descriptor, but it is
		/// never attached.
		/// </summary>
		private FileDescriptor GetDefaultFiles(FileDescriptor parent, DirectoryInfo sourceDir, string cumulativePath)
		{
			try
			{
				FileSystemInfo[] systemInfos = sourceDir.GetFileSystemInfos();
				for(int i = 0; i < systemInfos.Length; i++)
				{
					FileSystemInfo fsi = systemInfos[i];
					string path = this.GetRelativePath(fsi, cumulativePath);
					FileDescriptor rNodeFile = new FileDescriptor(fsi.Name,"","",true,true,true,0);
					if (fsi is DirectoryInfo)
					{
						// The trailing slashes keep the recursive call's cumulativePath + fsi.Name
						// well formed, for example "/app/Images/" + "Sub", and give IsPathInArray
						// a folder-shaped path.
						if(!path.EndsWith("/")){path += "/";}
						if(!cumulativePath.EndsWith("/")){cumulativePath += "/";}
						rNodeFile.Type = "Folder";
						rNodeFile.CanView = true;
						rNodeFile.CanUpload = this.IsPathInArray(path, this._fullUploadPaths);
						rNodeFile.CanDelete = this.IsPathInArray(path, this._fullDeletePaths);
						bool isOK=true;
						// Lists the subfolder once as a probe, so a folder that cannot be read is
						// never attached.
						try
						{
							DirectoryInfo di = (DirectoryInfo)fsi;
							FileSystemInfo[] inf=di.GetFileSystemInfos();
						}
						catch(UnauthorizedAccessException)
						{
							isOK=false;

						}
						if(isOK)
						{
							parent.AddChild(rNodeFile);
							this.GetDefaultFiles(rNodeFile, (DirectoryInfo)fsi , cumulativePath + fsi.Name);
						}

					}
						else if (this.CanAcceptFileType(fsi))
					{
						rNodeFile.Type = "File";
						if (fsi is FileInfo)
						{
							rNodeFile.Size = ((FileInfo)fsi).Length;
						}
						parent.AddChild(rNodeFile);
					}
					rNodeFile.Path=path;
				}
			}	
			catch(UnauthorizedAccessException)
			{

			}
			return parent;
		}

		/// <summary>
		/// Rebuilds the whole tree from scratch under a new "/" root. For each view path, "~/" is
		/// replaced with ApplicationPath and a trailing slash is added. If ApplicationPath is
		/// "/app/", "~/Images" becomes "/app/Images/". View paths whose physical folder does not
		/// exist are skipped without notice.
		/// </summary>
		public void LoadFiles()
		{
			this._fullDeletePaths = new string[this.DeletePaths.Length];
			this._fullUploadPaths = new string[this.UploadPaths.Length];
			this.InitFullPaths(this.DeletePaths, this._fullDeletePaths);
			this.InitFullPaths(this.UploadPaths, this._fullUploadPaths);
			fileBrowser.Root = new FileDescriptor("/","/","Folder",true,false,false);
			foreach(string viewPath in this.ViewPaths)
			{
				string path = viewPath.Trim();
				string relativePath = path.Replace("~/", this.ApplicationPath );
				if (!relativePath.EndsWith("/")){relativePath += "/";}
				string physicalPath = this.Server.MapPath(relativePath);
				if (Directory.Exists(physicalPath))
				{
					DirectoryInfo dirInfo = new DirectoryInfo(physicalPath);
					// Rights for a top-level folder come from the same prefix check that is used
					// for its descendants.
					FileDescriptor rNodeDir = new FileDescriptor(this.GetFileNameFromVirtualPath(relativePath), relativePath ,"Folder",true,this.IsPathInArray(relativePath, _fullDeletePaths), this.IsPathInArray(relativePath, _fullUploadPaths));
					fileBrowser.Root.AddChild(this.GetDefaultFiles(rNodeDir, dirInfo, relativePath));
				}
			}

		}

		/// <summary>
		/// Emits client variables for the upload controls. Without a permitted session, the value
		/// comes from table.hsh in the site root: each line is split on "§", and the second field
		/// of the last "CodiceSito" line wins. Otherwise the value is read from the session. That
		/// value goes into the script unquoted. Any exception, such as a missing file or a line
		/// with no separator, is turned into an alert script carrying the encoded message.
		/// </summary>
		private string BuildJavaScript()
		{
			string s="";
			try
			{
                if (this.RadSession == null || !this.RadSession.HasPermission)
                {
                    string sitePath = Server.MapPath("~");
                    FileStream fileTable = new FileStream(sitePath + "\\table.hsh", System.IO.FileMode.Open, FileAccess.Read);
                    StreamReader textReader = new StreamReader(fileTable);
                    while (!textReader.EndOfStream)
                    {
                        string line = textReader.ReadLine();
                        string[] info = line.Split("§".ToCharArray());
                        switch (info[0])
                        {
                            case "CodiceSito":
                                s = info[1];
                                break;
                        }
                    }
                    textReader.Close();
                    textReader.Dispose();
                    fileTable.Close();
                    fileTable.Dispose();
                }
                else
                {
                    s = (string)this.RadSession["CodiceSito"];
                }

				StringBuilder sb = new StringBuilder();
				sb.Append( "<script language='JavaScript'>" );
				sb.Append("var idsito = "  + s + ";");
				sb.AppendFormat("var FileUploadID = '{0}';",fileUploader.FileUpload.ClientID);
				sb.AppendFormat("var fileDirID = '{0}';",fileUploader.fileDir.ClientID);
				sb.AppendFormat("var submitButtonAction = 'submit{0}File()';",this.ManagedFileType.ToString());
				// Emits null when the row is hidden, so client script can tell that no message row
				// exists.
				if (this.fileUploader.messageHolderRow.Visible)
				{
					sb.AppendFormat("var messageHolderRowID = '{0}';",this.fileUploader.messageHolderRow.ClientID);
				}
				else
				{
					sb.Append("var messageHolderRowID = null;");
				}
				// Extension point: subclasses append their own declarations inside the same script
				// block.
				sb.Append(this.GetAdditionalJavaScript());
				sb.Append( "</script>" );
			    return sb.ToString();
			}
			catch(Exception ex)
			{
				return "<script language='JavaScript'>alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>";
			}
		}

		/// <summary>
		/// Maps the virtual path to a physical one and returns true when it begins with any entry.
		/// For example, with an entry "C:\site\img", the path "C:\site\img\a.png" matches. An empty
		/// array always gives false.
		/// </summary>
		bool IsPathInArray(string path, string[] FullPaths)
		{
			string mpath = Server.MapPath(path);
			foreach(string f in FullPaths)
			{
				if(mpath.StartsWith(f) || mpath == f)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Builds the virtual path of an entry from its parent's path. The "~" branch strips the
		/// mapped application root from the full physical name and turns backslashes into slashes.
		/// The "/" branch appends the name, so "/app/Images" plus "a.png" gives
		/// "/app/Images/a.png". Any other value is placed under ApplicationPath.
		/// </summary>
		string GetRelativePath(FileSystemInfo file, string arrayPath)
		{
			if(!arrayPath.EndsWith("/")){arrayPath += "/";}
			string path="";
			if(arrayPath.StartsWith("~"))
			{
				string serverPath = Server.MapPath(this.ApplicationPath);
				string filePath = file.FullName.Replace(serverPath,"").Replace("\\","/");
				if(filePath.StartsWith("/")){filePath = filePath.Remove(0,1);}
				path = this.ApplicationPath + filePath;
			}
			else if(arrayPath.StartsWith("/"))
			{
				path = arrayPath + file.Name;
			}
			else
			{
				path = this.ApplicationPath + "/" + arrayPath + file.Name;
			}
			return path;
		}

		/// <summary>
		/// Returns the last path segment: "/app/Images/" becomes "/app/Images" and then "Images".
		/// Both "/" and "" give an empty string.
		/// </summary>
		string GetFileNameFromVirtualPath(string path)
		{
			if(path.Length > 0)
			{
				path = path.EndsWith("/") ? path.Substring(0, path.Length - 1) : path;
				return path.Substring( path.LastIndexOf( "/" ) + 1 );
			}
			return string.Empty;
		}

		/// <summary>
		/// messageLabel is a localization key handed to the client-side localization.showText call.
		/// The callers in this class pass only fixed keys.
		/// </summary>
		public void SetPermissionError(string messageLabel)
		{
			this.divErrorMessage.InnerHtml = string.Format("<script language=\"javascript\">localization.showText('{0}')</script>", messageLabel);
			this.divErrorMessage.Visible = true;
		}

		/// <summary>
		/// Control Load runs before postback events are raised, so the tree and the physical path
		/// arrays are ready when the delete and create handlers check rights.
		/// </summary>
		private void Page_Load(object sender, EventArgs e)
		{
			this.divErrorMessage.Visible = false;
			this.divErrorMessage.InnerHtml = string.Empty;
			this.fileUploader.message.InnerHtml = "<script language=\"javascript\">var isErrorVisible=false;</script>";
			this.fileUploader.ContainerDialog = this;
			this.LoadFiles();
		}

		/// <summary>
		/// Runs after the event handlers, so the script reflects this request's state. The fixed
		/// "script" key lets the page register the block only once.
		/// </summary>
		private void Page_Prerender(object sender, EventArgs e)
		{
			string js = BuildJavaScript();
			Page.RegisterStartupScript( "script", js ) ;
		}

		/// <summary>
		/// The folder-or-file test comes before the rights check so that the catch block can choose
		/// the matching message. Folders are deleted recursively. An UnauthorizedAccessException
		/// becomes a visible error. Other exceptions propagate and skip the reset and reload at the
		/// end.
		/// </summary>
		protected virtual void OnFileDelete_Handler(object sender, EventArgs args)
		{
			bool isDirectory = false;
			try
			{
				if(this.fileBrowser.SelectedFile != null)
				{
					string relativePath = this.fileBrowser.SelectedFile.Path;
					string physicalPath = Server.MapPath(relativePath);
					isDirectory = Directory.Exists(physicalPath);
					if(!this.IsPathInArray(relativePath, this._fullDeletePaths))
					{
						throw new UnauthorizedAccessException();
					}
					if(isDirectory)
					{
						Directory.Delete(physicalPath, true);
					}
					else if(System.IO.File.Exists(physicalPath))
					{
						System.IO.File.Delete(physicalPath);
					}
				}
			}
			catch(UnauthorizedAccessException)
			{
				string message;
				if(isDirectory)
				{
					message = "NoPermissionsToDeleteFolder";
				}
				else
				{
					message = "NoPermissionsToDeleteFile";
				}
				this.SetPermissionError(message);
			}
			this.fileBrowser.Reset();
			this.LoadFiles();
		}

		/// <summary>
		/// Arguments that are not FileArgs are ignored. The request is refused and reported as a
		/// permission error when the current folder is outside the upload paths, when the name
		/// holds invalid file-name characters, or when it is only dots, such as "." or "..". After
		/// the attempt the tree is rebuilt.
		/// </summary>
		protected virtual  void OnFolderCreate_Handler(object sender, EventArgs args)
		{
			FileArgs fileArgs = args as FileArgs;
			if(fileArgs != null)
			{
				string physicalPath = Server.MapPath( this.fileBrowser.CurrentFolder.Path + Path.DirectorySeparatorChar + fileArgs.NewFolderName);
				try
				{
					if(!this.IsPathInArray(this.fileBrowser.CurrentFolder.Path, this._fullUploadPaths)
						|| fileArgs.NewFolderName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
						|| fileArgs.NewFolderName.Trim('.').Length == 0)
					{
						throw new UnauthorizedAccessException();
					}
					Directory.CreateDirectory(physicalPath);
				}
				catch(UnauthorizedAccessException)
				{
					this.SetPermissionError("NoPermissionsToCreateFolder");
				}
				this.fileBrowser.Reset();
				this.LoadFiles();
			}
		}

		/// <summary>
		/// Creates an instance of a class loaded by reflection with its parameterless constructor.
		/// It then calls the method named by the session value under "OnFile" + action, so "Delete"
		/// reads "OnFileDelete", passing this control, fsoPath and FileTypes. Without a permitted
		/// session, the assembly and class names come from table.hsh, parsed the same way as in
		/// BuildJavaScript. Any failure returns null, which callers cannot tell apart from a null
		/// result.
		/// </summary>
		public object InvokeMethod(string action,EditorFileTypes FileTypes, string fsoPath)
		{
			try
			{
                if (this.RadSession == null || !this.RadSession.HasPermission)
                {
                    string sitePath = Server.MapPath("~");
                    string AssemblyName = "";
                    string ClassName = "";
                    FileStream fileTable = new FileStream(sitePath + "\\table.hsh", System.IO.FileMode.Open, FileAccess.Read);
                    StreamReader textReader = new StreamReader(fileTable);
                    while (!textReader.EndOfStream)
                    {
                        string line = textReader.ReadLine();
                        string[] info = line.Split("§".ToCharArray());
                        switch (info[0])
                        {
                            case "AssemblyName":
                                AssemblyName = info[1];
                                break;
                            case "ClassName":
                                ClassName = info[1];
                                break;
                        }
                    }
                    Assembly mClass = Assembly.Load(AssemblyName);
                    Type tInterface = mClass.GetType(ClassName);
                    Object o = Activator.CreateInstance(tInterface);
                    Object[] parametri = new Object[3];
                    parametri[0] = this;
                    parametri[1] = fsoPath;
                    parametri[2] = FileTypes;
                    MethodInfo metodo = tInterface.GetMethod((string)this.RadSession["OnFile" + action]);
                    Object ob = metodo.Invoke(o, parametri);
                    return (ob);
                }
                else
                {
                    Assembly mClass = System.Reflection.Assembly.Load((string)this.RadSession["AssemblyName"]);//uso Reflection per caricare la libreria 
                    Type tInterface = mClass.GetType((string)this.RadSession["ClassName"]);
                    Object o = Activator.CreateInstance(tInterface);
                    Object[] parametri = new Object[3];
                    parametri[0] = this;
                    parametri[1] = fsoPath;
                    parametri[2] = FileTypes;
                    MethodInfo metodo = tInterface.GetMethod((string)this.RadSession["OnFile" + action]);
                    Object ob = metodo.Invoke(o, parametri);
                    return (ob);
                }
            }
            catch(Exception)
            {
            }
            return (null);
		}

				#region Virtual Methods
				/// <summary>
				/// Default adds nothing. Overrides return JavaScript statements without script
				/// tags.
				/// </summary>
				protected virtual string GetAdditionalJavaScript()
				{
					return "";
				}
		#endregion
		#endregion
		#region Web Form Designer generated code

		/// <summary>
		/// The handlers must be attached during Init so that they are in place before Load,
		/// PreRender and the browser's postback events are raised.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.PreRender += new System.EventHandler(this.Page_Prerender);
			this.fileBrowser.FolderCreate += new System.EventHandler(this.OnFolderCreate_Handler);
			this.fileBrowser.FileDelete += new System.EventHandler(this.OnFileDelete_Handler);
		}
		#endregion
	}
	#endregion
}

using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Web;
using SymeZa.WebControls.Menu.BaseClasses;

namespace SymeZa.WebControls.Menu.Common
{
	/// <summary>
	/// Path and script helpers shared by the menu, its renderer and its designer.
	/// </summary>
	internal sealed class Utility
	{
		private Utility() {}

		#region paths
		/// <summary>
		/// The application path of the request with a trailing slash ("/" or "/app/"); empty
		/// outside a request.
		/// </summary>
		internal static string GetEnhancedApplicationPath()
		{
			if (HttpContext.Current == null)
				return string.Empty;
			return GetEnhancedPath(HttpContext.Current.Request.ApplicationPath);
		}

		/// <summary>
		/// A leading "~/" becomes the application path; anything after it (a "?RND=" query too)
		/// stays. Null gives "". Outside a request the path is given back as it is.
		/// </summary>
		internal static string ResolveRelativeUrl(string url)
		{
			if (url == null)
				return string.Empty;
			if (HttpContext.Current == null || !url.StartsWith("~/"))
				return url;
			return GetEnhancedApplicationPath() + url.Substring(2);
		}

		/// <summary>
		/// Adds a trailing "/"; "" stays "", so an unset base folder prefixes nothing.
		/// </summary>
		internal static string GetEnhancedPath(string path)
		{
			if (path == null || path == string.Empty)
				return string.Empty;
			if (!path.EndsWith("/"))
				path += "/";
			return path;
		}

		/// <summary>
		/// A path given relative to the application root ("styles/menu.css") is put under the
		/// menu's application path; a rooted path ("/", "~/") or a full URL stays.
		/// </summary>
		internal static string ResolveApplicationPath(string path, NormeLor menu)
		{
			path = ResolveRelativeUrl(path);
			if (path == string.Empty || IsRooted(path))
				return path;
			return menu.ApplicationPath + path;
		}

		/// <summary>
		/// An item image is looked up in ImagesBaseDir unless it is rooted or a full URL.
		/// </summary>
		internal static string GetImageFullPath(NormeLor menu, string image)
		{
			if (image == null || image == string.Empty)
				return string.Empty;
			image = ResolveRelativeUrl(image);
			if (IsRooted(image))
				return image;
			return menu.ImagesBaseDir + image;
		}

		/// <summary>
		/// The menu's own images (arrow, scroll arrows) sit in Menu/Images/ of the SymeZaControls
		/// folder.
		/// </summary>
		internal static string GetImageDefaultPath(NormeLor menu, string image)
		{
			return menu.SymeZaControlsDir + Constants.DefaultMenuData.SymeZaControlsProductDir + Constants.DefaultMenuData.SymeZaControlsImagesDir + image;
		}

		/// <summary>
		/// A project path whose "~/" was already swapped for the project folder gets the Windows
		/// separators the designer reads files with.
		/// </summary>
		internal static string ChangeVirtualToPhisycalPath(string path)
		{
			return path.Replace("/", "\\");
		}

		private static bool IsRooted(string path)
		{
			return path.StartsWith("/") || path.StartsWith("~/") || path.IndexOf("://") > -1;
		}
		#endregion

		#region client script
		/// <summary>
		/// The scripts folder of this menu version, "3_6_1/".
		/// </summary>
		internal static string ConstructJsDirEx()
		{
			return Constants.DefaultMenuData.MenuDirExtensionTemplate
				.Replace("@1", Constants.DefaultMenuData.MenuMajorVersion.ToString())
				.Replace("@2", Constants.DefaultMenuData.MenuMinorVersion.ToString())
				.Replace("@3", Constants.DefaultMenuData.MenuBuildVersion.ToString()) + "/";
		}

		/// <summary>
		/// The name of a script file inside the scripts folder.
		/// </summary>
		internal static string ConstructJsInsertFile(string fileName)
		{
			return fileName;
		}

		/// <summary>
		/// A double-quoted JavaScript string literal; null and "" give "" (no literal at all).
		/// </summary>
		internal static string QuoteJScriptString(string value)
		{
			if (value == null || value == string.Empty)
				return string.Empty;
			StringBuilder quoted = new StringBuilder("\"");
			foreach (char c in value)
			{
				switch (c)
				{
					case '"': quoted.Append("\\\""); break;
					case '\\': quoted.Append("\\\\"); break;
					case '\n': quoted.Append("\\n"); break;
					case '\r': quoted.Append("\\r"); break;
					default: quoted.Append(c); break;
				}
			}
			return quoted.Append('"').ToString();
		}

		/// <summary>
		/// One client array "[a,b,...]" read by position: null is written null, numbers as they
		/// are (invariant culture), a string already in double quotes (the "" placeholder, a path
		/// quoted by QuoteJScriptString) as it is, any other value as a quoted string.
		/// </summary>
		internal static string ConvertToClientArray1D(object[] values)
		{
			StringBuilder array = new StringBuilder(Constants.JS.JsArrayOpenTag);
			for (int i = 0; i < values.Length; i++)
			{
				if (i > 0)
					array.Append(Constants.JS.JsArraySeparatorTag);
				object value = values[i];
				string text = value as string;
				if (value == null)
					array.Append("null");
				else if (value is int || value is long || value is short || value is byte || value is double || value is float || value is decimal)
					array.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
				else if (text != null && text.Length > 1 && text.StartsWith("\"") && text.EndsWith("\""))
					array.Append(text);
				else if (Convert.ToString(value) == string.Empty)
					array.Append(Constants.JS.JsStringEmpty);
				else
					array.Append(QuoteJScriptString(Convert.ToString(value)));
			}
			return array.Append(Constants.JS.JsArrayCloseTag).ToString();
		}

		/// <summary>
		/// True when the name is a JavaScript reserved word or a window member, in any case.
		/// </summary>
		internal static bool CheckIfJSReservedWord(string name)
		{
			foreach (string word in Constants.JS.JsReservedWords)
			{
				if (String.Compare(word, name, true, CultureInfo.InvariantCulture) == 0)
					return true;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// A new item with the same settings (its property bag); it belongs to no group or menu.
		/// </summary>
		internal static object CloneObject(MenuItem item)
		{
			MenuItem clone = new MenuItem();
			foreach (DictionaryEntry entry in item.Properties)
			{
				clone.Properties[(string)entry.Key] = ((PropertyItem)entry.Value).Value;
			}
			return clone;
		}

		/// <summary>
		/// A data source of count empty rows, standing for the items rebuilt from view state.
		/// </summary>
		internal class VirtualDataSource : ICollection
		{
			private object[] _rows;

			public VirtualDataSource(int count)
			{
				_rows = new object[count];
			}

			public int Count { get { return _rows.Length; } }
			public bool IsSynchronized { get { return false; } }
			public object SyncRoot { get { return this; } }
			public void CopyTo(Array array, int index) { _rows.CopyTo(array, index); }
			public IEnumerator GetEnumerator() { return _rows.GetEnumerator(); }
		}
	}
}

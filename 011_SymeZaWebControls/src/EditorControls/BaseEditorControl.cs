/*
 * Defines two event argument types for thumbnail creation: a failure type carrying an error
 * message token, and an empty success type deriving from EventArgs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using SymeZa.WebControls.SydaTiaUtils;

namespace SymeZa.WebControls.EditorControls
{
	public class ThumbnailCreationFailedEventArgs
	{
		/// <summary>
		/// Set only by the constructor and never changed afterwards.
		/// </summary>
		public readonly string ErrorMessageToken;

		public ThumbnailCreationFailedEventArgs( string ErrorMessageToken )
		{
			this.ErrorMessageToken = ErrorMessageToken;
		}
	}

	public class ThumbnailCreatedEventArgs : EventArgs
	{		
		public ThumbnailCreatedEventArgs()
		{
			
		}
	}
}

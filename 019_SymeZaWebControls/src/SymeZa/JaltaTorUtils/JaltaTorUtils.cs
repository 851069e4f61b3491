/*
 * Holds the control's name and its version. ControlHelper derives the title-cased name, and
 * ControlVersion formats the executing assembly's version through the $m, $n, $b and $r
 * placeholders.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SymeZa.JaltaTorUtils
{
	#region ControlHelper
	internal class ControlHelper
	{
		/// <summary>
		/// Its title, "TreeView", is the folder the tree's skins and scripts sit in.
		/// </summary>
		internal const string ControlName = "treeView";

		private static string _controlUpper = string.Empty;

		internal static string ControlTitle
		{
			get 
			{
				// Worked out once, on first use: "treeView" gives "TreeView". The empty string
				// marks the value as not yet worked out.
				if (_controlUpper == string.Empty)
					_controlUpper = ControlName.Substring(0,1).ToUpper() + ControlName.Substring(1);
				return _controlUpper;
			}
		}

		private ControlHelper(){}
	}
	#endregion

	#region ControlVersion

	public class ControlVersion : IFormattable
	{
		private Regex _regex = new Regex("(\\$[mnbr])", RegexOptions.IgnoreCase);
		private Version assemblyVersion;

		public ControlVersion()
		{
			assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
		}

		public override string ToString() 
		{
			return this.ToString("$m.$n.$b.$r", null);
		}
		public string ToString(string format) 
		{
			return this.ToString(format, null);
		}
		public string ToString(string format, IFormatProvider formatProvider) 
		{
			return _regex.Replace(format, new MatchEvaluator(MatchEval));
		}
		private string MatchEval(Match m)
		{
			switch (m.Value.ToLower()) 
			{
				case "$m": return assemblyVersion.Major.ToString();
				case "$n": return assemblyVersion.Minor.ToString();
				case "$b": return assemblyVersion.Build.ToString();
				case "$r": return assemblyVersion.Revision.ToString();
				default: return m.Value;
			}
		}
	}
	#endregion
}

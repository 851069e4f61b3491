/*
 * Holds the window control's name and its version. ControlHelper gives the title-cased name, and
 * ControlVersion formats the executing assembly's version through the $m, $n, $b and $r
 * placeholders.
 */
using System;
using System.Text.RegularExpressions;
using System.Reflection;
namespace SymeZa.DaldaVexUtils
{
	#region ControlHelper
	internal class ControlHelper
	{
		internal const string ControlName = "window";

		private static string _controlUpper = string.Empty;

		internal static string ControlTitle
		{
			get 
			{
				// Computed once on first use: "window" becomes "Window". string.Empty marks the
				// value as not yet computed.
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
			Assembly assembly = Assembly.GetExecutingAssembly();
			assemblyVersion = assembly.GetName().Version;
		}

		public override string ToString() 
		{
			return this.ToString("$m.$n.$b.$r", null);
		}
		public string ToString(string format) 
		{
			return this.ToString(format, null);
		}
		/// <summary>
		/// Text outside the placeholders is copied unchanged, and formatProvider plays no part in
		/// the result.
		/// </summary>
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

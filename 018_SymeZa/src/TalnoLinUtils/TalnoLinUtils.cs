/*
 * Supplies the control's name and its capitalized folder title. ControlVersion turns the executing
 * assembly's version into text through placeholder formats such as "$m.$n.$b".
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SymeZa.TalnoLinUtils
{
	#region ControlHelper
	internal class ControlHelper
	{
		internal const string ControlName = "spell";

		/// <summary>
		/// Holds the value cached by the first read of ControlTitle; an empty string means it has
		/// not been computed yet.
		/// </summary>
		private static string _controlUpper = string.Empty;

		internal static string ControlTitle
		{
			get 
			{
				// "spell" becomes "Spell": the control's folder under SymeZaControls.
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
		/// <summary>
		/// IgnoreCase lets "$M" match as well, and MatchEval lowercases the token before choosing
		/// the version part. Any other text in the format passes through unchanged.
		/// </summary>
		private Regex _regex = new Regex("(\\$[mnbr])", RegexOptions.IgnoreCase);
		private Version assemblyVersion;

		public ControlVersion()
		{
			// The version of TalnoLin.NET2, the assembly that contains this class.
			Assembly assembly = Assembly.GetExecutingAssembly();
			assemblyVersion = assembly.GetName().Version;
		}

		public string MajorMinorBuild
		{
			get { return this.ToString("$m.$n.$b"); }
		}
		public string ToString(string format) 
		{
			return this.ToString(format, null);
		}
		public string ToString(string format, IFormatProvider formatProvider) 
		{
			// "$m_$n_$b" gives e.g. "1_0_0"; formatProvider is ignored.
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

/*
 * Exception that only carries a caller-supplied message, raised for custom dictionary source
 * errors.
 */
namespace SymeZa.TalnoLinUtils.Dictionary
{
	using System;

	internal class InvalidCustomDictionarySourceException : ApplicationException
	{
		public InvalidCustomDictionarySourceException(string message) : base(message)
		{
		}
	}
}

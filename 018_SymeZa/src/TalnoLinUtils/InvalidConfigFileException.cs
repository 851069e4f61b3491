namespace SymeZa.TalnoLinUtils
{
    using System;

    /// <summary>
    /// The exception that is thrown when the configuration file cannot be loaded or is not valid.
    /// </summary>
    internal class InvalidConfigFileException : ApplicationException
    {
        public InvalidConfigFileException(string message)
            : this(message, null)
        {
        }

        public InvalidConfigFileException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}

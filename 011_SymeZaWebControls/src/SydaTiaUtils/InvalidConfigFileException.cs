namespace SymeZa.WebControls.SydaTiaUtils
{
    using System;

    /// <summary>
    /// The exception that is thrown when there is a invalid error while opening the configuration file.
    /// </summary>
    internal class InvalidConfigFileException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidConfigFileException"/> class.
        /// </summary>
        public InvalidConfigFileException()
            : this("Error opening Configuration File.", null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidConfigFileException"/> class.
        /// </summary>
        public InvalidConfigFileException(string message)
            : this(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidConfigFileException"/> class.
        /// </summary>
        public InvalidConfigFileException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}

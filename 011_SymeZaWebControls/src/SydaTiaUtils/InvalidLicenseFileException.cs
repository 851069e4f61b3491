namespace SymeZa.WebControls.SydaTiaUtils
{
    using System;

    /// <summary>
    /// The exception that is thrown when there is a invalid license while opening the license file.
    /// </summary>
    internal class InvalidLicenseFileException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidLicenseFileException"/> class.
        /// </summary>
        public InvalidLicenseFileException()
            : this("Error opening License File.", null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidLicenseFileException"/> class.
        /// </summary>
        public InvalidLicenseFileException(string message)
            : this(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidLicenseFileException"/> class.
        /// </summary>
        public InvalidLicenseFileException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}

/*
 * Class-level attribute, at most one per class, that stores one namespace string given in the
 * constructor and exposes it read-only through ControlSpecifficNamespace.
 */
using System;

namespace SymeZa.WebControls.Ide.IntelliSense.NormeLor
{
    /// <summary>
    /// Marks a control class with the namespace used for its IntelliSense schema.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    internal class SymeZaControlAutoIntelliSenseAttribute : Attribute
    {
        private string _ControlSpecifficNamespace = string.Empty;
        #region Construction

        /// <summary>
        /// Stores the argument as given; a null argument replaces the field's empty-string default
        /// with null.
        /// </summary>
        public SymeZaControlAutoIntelliSenseAttribute(string intellisenseNamespace)
        {
            this._ControlSpecifficNamespace = intellisenseNamespace;
        }

        #endregion

        public string ControlSpecifficNamespace
        {
            get
            {
                return _ControlSpecifficNamespace;
            }
        }
    }
}

using System;

namespace SymeZa.WebControls.Ide.IntelliSense.SolviNex
{
    /// <summary>
    /// Marks a control class with the namespace used for its IntelliSense schema.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    internal class SymeZaControlAutoIntelliSenseAttribute : Attribute
    {
        private string _ControlSpecifficNamespace = string.Empty;

        public SymeZaControlAutoIntelliSenseAttribute(string intellisenseNamespace)
        {
            this._ControlSpecifficNamespace = intellisenseNamespace;
        }

        public string ControlSpecifficNamespace
        {
            get
            {
                return _ControlSpecifficNamespace;
            }
        }
    }
}

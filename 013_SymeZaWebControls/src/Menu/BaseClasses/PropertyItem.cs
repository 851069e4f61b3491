namespace SymeZa.WebControls.Menu.BaseClasses {
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Holds the current and default value of a property, with a dirty flag. The default lets
    /// unchanged values be left out of the persisted state.
    /// </summary>
    public class PropertyItem {
        #region Private Members
            bool _IsDirty;
            object _RealValue;
            object _DefaultValue;
        #endregion

        #region Constructors
        /// <summary>
        /// DefaultValue is not set here and stays null until assigned. IsDefault and the
        /// parameterless PersistStateValue call Equals on it, so it must be set before either is
        /// used.
        /// </summary>
        internal PropertyItem(object initialValue) {
            _RealValue = initialValue;
            _IsDirty = false;
        }
        #endregion

        #region Public Methods
        ///<Summary>
        /// <P> PersistStateValue returns the RealValue treating it in a special way:
        ///If the value is default , PersistStateValue always returns -null-;
        ///if the value is not default PersistStateValue returns RealValue.</P>
        /// <P> This method is important for the serialization pourposes of the SymeZa.WebControls.Menu component.</P>
        ///</Summary>>
        public object PersistStateValue () { 
            // Returning null for a default value lets the serializer omit it, which keeps the
            // persisted state small.
            if ( IsDefault ) {
                return null; 
            } else {
                return _RealValue;
            }
        }

        ///<Summary>
        /// <P> PersistStateValue returns the RealValue treating it in a special way:
        ///If the value is equal to the comparerValue , PersistStateValue always returns -null-;
        ///Otherwise the method returns the RealValue .</P>
        /// <P> This method is important for the serialization pourposes of the SymeZa.WebControls.Menu component.</P>
        ///</Summary>>
        public object PersistStateValue (object comparerValue) { 
            // Equals is called on the real value, so it must not be null here. Boxed values
            // compare by type and value: boxed int 5 equals boxed int 5, but not boxed long 5.
            if ( _RealValue.Equals(comparerValue) ) {
                return null; 
            } else {
                return _RealValue;
            }
        }
        #endregion

        #region Getters & Setters 
		/// <summary>
        /// Gets/Sets a flag , which indicates if a value has been changed during runtime
        /// </summary>
        public bool IsDirty { 
            get {
                return _IsDirty;
            }

            // The Value setter never changes this flag, so callers must set it themselves when
            // they change a value.
            set {
                _IsDirty = value;
            }     
        }

		/// <summary>
        /// Returns true if the value is default ; otherwise returns false.
        /// </summary>
        public bool IsDefault {
            get {
                // Object.Equals on boxed values compares contents, so a default of 0 and a real
                // value of 0 count as default even when boxed separately.
                return _DefaultValue.Equals(_RealValue);
            }
        }

		/// <summary>
        /// Gets/Sets the Real Value of its container.
        /// </summary>
        public object Value { 
            get {
                return _RealValue;
            }
           
            set {
                _RealValue = value;
            }
        }

		/// <summary>
        /// Gets/Sets the Default Value of its container
        /// </summary>

        public object DefaultValue {
            get {
                return _DefaultValue;
            }

            set {
                _DefaultValue = value;
            }
        }
        #endregion
    }
}

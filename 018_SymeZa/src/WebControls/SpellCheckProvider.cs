namespace SymeZa.WebControls {
    /// <summary>
    /// Which provider should be used to retrieve suggestions
    /// </summary>
    public enum SpellCheckProvider : int {        
        /// <summary>
        /// Explicit values keep each provider's number stable if members are reordered or stored as
        /// integers.
        /// </summary>
        SymeZaProvider = 0,
        /// <summary>
        /// Use the edit  distance provider
        /// </summary>
        EditDistanceProvider = 1,
        /// <summary>
        /// Use the phonetic provider
        /// </summary>
        PhoneticProvider = 2,
        /// <summary>
        /// Use the COM provider using Word
        /// </summary>
        MicrosoftWordProvider = 3
    }
}

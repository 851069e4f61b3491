namespace SymeZa.TalnoLinUtils.HtmlParsing {
    /// <summary>
    /// Declaration order fixes the underlying values, so reordering members changes any stored or
    /// compared numbers.
    /// </summary>
    internal enum TokenType {
        /// <summary>
        /// content which is not markup
        /// </summary>
        Character,

        /// <summary>    
        /// start of the tag <...>
        /// </summary>
        TagStart,
        /// <summary>    
        /// end of the tag  </....>
        /// </summary>
        TagEnd, 

        /// <summary>
        /// '&amp;' sequence specifying special characters
        /// </summary>
        HtmlEntity,

        /// <summary>
        /// '<' of an open tag  <tag ...>
        /// </summary>
        OpenTag, 
        /// <summary>
        /// '</' of a close tag  </tag ...>
        /// </summary>
        CloseTag
    }
}

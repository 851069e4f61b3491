/*
 * Builds text fragments that a menu control puts into a page: an HTML link list, JavaScript array
 * literals for image paths and item data, and inline mouse event attributes. Each class owns one
 * StringBuilder that callers fill through Add methods and then read through a property that wraps
 * or trims the collected text. MenuAlternateRenderCache writes anchor or list-item markup and, in
 * semantic mode, wraps it in noscript and ordered-list tags when read. MenuImagesRenderCache keeps
 * distinct quoted image paths in a Hashtable, and MenuDataCache keeps one converted row per call.
 * Both expose their result as a window assignment through ClientArrayScript, while
 * MouseEventBuilder joins formatted script calls with semicolons inside one quoted attribute.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

namespace SymeZa.WebControls
{

    /// <summary>
    /// Collects one line of markup per menu entry. The caller chooses a bare anchor or a list item
    /// for each entry, and the constructor flag decides whether Cache wraps the whole set in
    /// noscript and ol tags.
    /// </summary>
    internal class MenuAlternateRenderCache
    {

        /// <summary>
        /// Holds entries in the order they were added. This class has no reset, so every entry
        /// added over the object's life appears in Cache.
        /// </summary>
        System.Text.StringBuilder _HtmlCacheTocBuilder;
        /// <summary>
        /// True makes Cache add the noscript and ol wrapper; the constructor argument always
        /// replaces this initial value.
        /// </summary>
        bool _SemanticRendering = true;

        public MenuAlternateRenderCache(bool renderType)
		{
            _SemanticRendering = renderType;
            _HtmlCacheTocBuilder = new System.Text.StringBuilder();
		}

        /// <summary>
        /// Writes an anchor whose tag and attribute names are lower-cased enum member names.
        /// Example: ("/home", "Home", true) appends eight spaces, then &lt;a
        /// href="/home"&gt;Home&lt;/a&gt;, then CRLF. Href and text are inserted exactly as given,
        /// so any quoting or encoding is up to the caller.
        /// </summary>
        public void AddItemUrlLinkPresentation(string ItemHref, string ItemText, bool endLine)
        {
            // endLine controls both the eight-space indent and the trailing CRLF, so a false call
            // produces an inline fragment that can sit inside other markup.
            if (endLine)
            {
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
            }

            _HtmlCacheTocBuilder.Append('<');
            _HtmlCacheTocBuilder.Append(System.Enum.GetName(typeof(HtmlTags), HtmlTags.A).ToLower() + ' ');
            _HtmlCacheTocBuilder.Append(System.Enum.GetName(typeof(Htmlattributes), Htmlattributes.Href).ToLower());
            _HtmlCacheTocBuilder.Append("=\"");
            _HtmlCacheTocBuilder.Append(ItemHref);
            _HtmlCacheTocBuilder.Append('"');
            _HtmlCacheTocBuilder.Append('>');

            _HtmlCacheTocBuilder.Append(ItemText);

            _HtmlCacheTocBuilder.Append("</");
            _HtmlCacheTocBuilder.Append(System.Enum.GetName(typeof(HtmlTags), HtmlTags.A).ToLower());
            _HtmlCacheTocBuilder.Append('>');

            if (endLine == true)
            {
                _HtmlCacheTocBuilder.Append("\r\n");
            }           
        }
        /// <summary>
        /// Wraps the anchor in li tags. The inner call passes false, so indent and line break apply
        /// only around the li. Example: ("/a", "A", true) gives eight spaces, then &lt;li&gt;&lt;a
        /// href="/a"&gt;A&lt;/a&gt;&lt;/li&gt;, then CRLF.
        /// </summary>
        public void AddItemSemanticListPresentation(string ItemHref, string ItemText, bool endLine)
        {
            if (endLine)
            {
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
                _HtmlCacheTocBuilder.Append(' ');
            }

            _HtmlCacheTocBuilder.Append('<');
            _HtmlCacheTocBuilder.Append(System.Enum.GetName(typeof(HtmlTags), HtmlTags.Li).ToLower());
            _HtmlCacheTocBuilder.Append('>');
      
            AddItemUrlLinkPresentation(ItemHref, ItemText, false);

            _HtmlCacheTocBuilder.Append("</");
            _HtmlCacheTocBuilder.Append(System.Enum.GetName(typeof(HtmlTags), HtmlTags.Li).ToLower());
            _HtmlCacheTocBuilder.Append('>');

            if (endLine == true)
            {
                _HtmlCacheTocBuilder.Append("\r\n");
            }
        }
        /// <summary>
        /// Gives the same output as the string overload, taking Href and Text from the item.
        /// </summary>
        public void AddItemSemanticListPresentation(MenuItem inputItem, bool endLine)
        {
            // An item whose Text or Href equals the empty string adds nothing, not even
            // indentation.
            if ((inputItem.Text != string.Empty) && (inputItem.Href != string.Empty))
            {
                if (endLine)
                {
                    _HtmlCacheTocBuilder.Append(' ');
                    _HtmlCacheTocBuilder.Append(' ');
                    _HtmlCacheTocBuilder.Append(' ');
                    _HtmlCacheTocBuilder.Append(' ');
                    _HtmlCacheTocBuilder.Append(' ');
                    _HtmlCacheTocBuilder.Append(' ');
                    _HtmlCacheTocBuilder.Append(' ');
                    _HtmlCacheTocBuilder.Append(' ');
                }

                _HtmlCacheTocBuilder.Append('<');
                _HtmlCacheTocBuilder.Append(System.Enum.GetName(typeof(HtmlTags), HtmlTags.Li).ToLower());
                _HtmlCacheTocBuilder.Append('>');

                AddItemUrlLinkPresentation(inputItem.Href, inputItem.Text, false);

                _HtmlCacheTocBuilder.Append("</");
                _HtmlCacheTocBuilder.Append(System.Enum.GetName(typeof(HtmlTags), HtmlTags.Li).ToLower());
                _HtmlCacheTocBuilder.Append('>');

                if (endLine == true)
                {
                    _HtmlCacheTocBuilder.Append("\r\n");
                }
            }
        }

        /// <summary>
        /// Returns an empty string when nothing was added, in either mode. In semantic mode the
        /// entries are framed by a two-space &lt;noscript&gt; line and a four-space &lt;ol&gt; line
        /// before them, and a CRLF, a four-space &lt;/ol&gt; line and a two-space &lt;/noscript&gt;
        /// line after them. Reading leaves the stored entries unchanged, so repeated reads return
        /// the same text.
        /// </summary>
        public string Cache
        {
            get
            {
                System.Text.StringBuilder TocCacheBuilderHtml = new System.Text.StringBuilder(string.Empty);

                if (_HtmlCacheTocBuilder.Length > 0)
                {
                    if (_SemanticRendering == true)
                    {
                        TocCacheBuilderHtml.Append(' ');
                        TocCacheBuilderHtml.Append(' ');
                        TocCacheBuilderHtml.Append('<');
                        TocCacheBuilderHtml.Append(Enum.GetName(typeof(HtmlTags), HtmlTags.Noscript).ToLower());
                        TocCacheBuilderHtml.Append('>');
                        TocCacheBuilderHtml.Append("\r\n");
                        TocCacheBuilderHtml.Append(' ');
                        TocCacheBuilderHtml.Append(' ');
                        TocCacheBuilderHtml.Append(' ');
                        TocCacheBuilderHtml.Append(' ');
                        TocCacheBuilderHtml.Append('<');
                        TocCacheBuilderHtml.Append(Enum.GetName(typeof(HtmlTags), HtmlTags.Ol).ToLower());
                        TocCacheBuilderHtml.Append('>');
                        TocCacheBuilderHtml.Append("\r\n");
                    }

                    TocCacheBuilderHtml.Append(_HtmlCacheTocBuilder.ToString());

                    if (_SemanticRendering == true)
                    {
                        TocCacheBuilderHtml.Append("\r\n");
                        TocCacheBuilderHtml.Append(' ');
                        TocCacheBuilderHtml.Append(' ');
                        TocCacheBuilderHtml.Append(' ');
                        TocCacheBuilderHtml.Append(' ');
                        TocCacheBuilderHtml.Append("</");
                        TocCacheBuilderHtml.Append(Enum.GetName(typeof(HtmlTags), HtmlTags.Ol).ToLower());
                        TocCacheBuilderHtml.Append('>');
                        TocCacheBuilderHtml.Append("\r\n");
                        TocCacheBuilderHtml.Append(' ');
                        TocCacheBuilderHtml.Append(' ');
                        TocCacheBuilderHtml.Append("</");
                        TocCacheBuilderHtml.Append(Enum.GetName(typeof(HtmlTags), HtmlTags.Noscript).ToLower());
                        TocCacheBuilderHtml.Append('>');
                        TocCacheBuilderHtml.Append("\r\n");
                    }
                }
                return TocCacheBuilderHtml.ToString();
            }
        }
    }

    /// <summary>
    /// Gathers image paths for one client-side array and keeps each quoted path only once.
    /// </summary>
    internal class MenuImagesRenderCache
    {

        System.Text.StringBuilder _ImageCacheBuilder;
        /// <summary>
        /// Key and value are the same quoted path, so the table works as a set. Duplicates from
        /// items, groups and loose paths collapse into one entry.
        /// </summary>
        Hashtable _CacheList;
        string _ArrayName = string.Empty;

        public MenuImagesRenderCache(string dataArrayName)
		{
            _ImageCacheBuilder = new System.Text.StringBuilder();
            _CacheList = new Hashtable();
            _ArrayName = dataArrayName;
		}

        /// <summary>
        /// Quotes every path the item reports and adds those not already present; a path whose
        /// quoted form is empty is skipped. Each element is cast to string, so a non-string entry
        /// throws InvalidCastException.
        /// </summary>
        public virtual void AddItemImagesToArray(MenuItem DefaultItem)
        {
            ArrayList newItemImagesList = DefaultItem.GetClientImages();
            string itemImagePath = string.Empty;
            for(int imageIndex = 0; imageIndex < newItemImagesList.Count; imageIndex++)
            {
                itemImagePath = Menu.Common.Utility.QuoteJScriptString((string)newItemImagesList[imageIndex]);
                if (_CacheList.ContainsKey(itemImagePath) == false && itemImagePath != string.Empty)
                {
                    _CacheList.Add(itemImagePath, itemImagePath);
                }              
            }
        }
        /// <summary>
        /// Works like the item overload but reads the group's image list.
        /// </summary>
        public virtual void AddItemImagesToArray(MenuGroup DefaultGroup)
        {
            ArrayList newGroupImagesList = DefaultGroup.GetClientImages();
            string groupImagePath = string.Empty;
            for (int imageIndex = 0; imageIndex < newGroupImagesList.Count; imageIndex++)
            {
                groupImagePath = Menu.Common.Utility.QuoteJScriptString((string)newGroupImagesList[imageIndex]);
                if (_CacheList.ContainsKey(groupImagePath) == false && groupImagePath != string.Empty)
                {
                    _CacheList.Add(groupImagePath, groupImagePath);
                }
            }
        }
        /// <summary>
        /// Single-path form of the same de-duplicating add; AddImagesToArray sends each list
        /// element through here.
        /// </summary>
        public virtual void AddImageToArray(string imageToCache)
        {
            string itemImagePath = string.Empty;
            itemImagePath = Menu.Common.Utility.QuoteJScriptString(imageToCache);

            if (_CacheList.ContainsKey(itemImagePath) == false && itemImagePath != string.Empty)
            {
                _CacheList.Add(itemImagePath, itemImagePath);
            }
        }
        public virtual void AddImagesToArray(ArrayList imagesToCache)
        {
            for(int imageIndex = 0; imageIndex < imagesToCache.Count; imageIndex++)           
            {
                AddImageToArray((string)imagesToCache[imageIndex]);
            }
        }
        
        /// <summary>
        /// Clears both the text buffer and the set of paths, so Count drops to zero.
        /// </summary>
        public void ResetCache()
        {
            _ImageCacheBuilder.Length = 0;
            _CacheList.Clear();
        }

        /// <summary>
        /// Rebuilt on every read. The buffer is cleared, the keys are copied out and passed as one
        /// array to ConvertToClientArray1D, and the result is framed as "[", CRLF, text, "]".
        /// Hashtable keys come out in hash order, not in the order they were added. A trailing
        /// comma and CRLF is trimmed only if the converted text itself ends with a comma before the
        /// CRLF appended here.
        /// </summary>
        public string Cache 
        {
            get  
            {
                _ImageCacheBuilder.Length = 0;
                           
                string[] imageList = new string[_CacheList.Keys.Count];
                _CacheList.Keys.CopyTo(imageList, 0);

                _ImageCacheBuilder.Append(Menu.Common.Utility.ConvertToClientArray1D(imageList));
                _ImageCacheBuilder.Append("\r\n");       
                
                if (_ImageCacheBuilder.Length >=0) 
                {
                    System.Text.StringBuilder ImagesCacheBuilderCollection = new System.Text.StringBuilder();
                    ImagesCacheBuilderCollection.Append("[");
                    ImagesCacheBuilderCollection.Append("\r\n");

                    if (_ImageCacheBuilder.ToString().EndsWith(",\r\n"))
                    {
                        _ImageCacheBuilder.Remove(_ImageCacheBuilder.Length - (",".Length + "\r\n".Length), ",".Length + "\r\n".Length);
                    }

                     ImagesCacheBuilderCollection.Append(_ImageCacheBuilder.ToString());
                     ImagesCacheBuilderCollection.Append("]");

                    return ImagesCacheBuilderCollection.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Produces a global assignment statement. Example: with Name "MenuImages" the result is
        /// window["MenuImages"] = followed by the Cache text, then ";" and CRLF. Name is placed
        /// between the double quotes as given.
        /// </summary>
        public string ClientArrayScript 
        {
            get 
            {
                return "window[\"" + Name + "\"] = " + Cache + ";\r\n";
            }
        }

        public string Name 
        {
            get {return _ArrayName;}
        }
        /// <summary>
        /// Number of distinct quoted paths, not the number of add calls.
        /// </summary>
        public int Count 
        {
            get 
            {
                if (_CacheList.Keys != null)
                    return _CacheList.Keys.Count;
                else 
                return 0;
            }
        }
    }

    /// <summary>
    /// Collects one converted array row per AddItemDataToArray call and exposes all rows together
    /// as one outer array literal.
    /// </summary>
    internal class MenuDataCache
    {
        System.Text.StringBuilder _ArrayCacheBuilder;
        string _ArrayName = string.Empty;
        string[,] _ImageArray = new string[0,0];

        public MenuDataCache()
		{
            _ArrayCacheBuilder = new System.Text.StringBuilder();
            // Name used by ClientArrayScript when the caller supplies none.
            _ArrayName = "DynamicArray";
		}

        public MenuDataCache(string dataArrayName)
		{
            _ArrayCacheBuilder = new System.Text.StringBuilder();
            _ArrayName = dataArrayName;
		}
        public void ResetCache()
        {
            _ArrayCacheBuilder.Length = 0;
        }

        /// <summary>
        /// An empty list adds nothing. Otherwise the row text is followed by a comma and CRLF so
        /// the next row can follow directly. Example: rows R1 and R2 leave "R1,CRLF R2,CRLF" in the
        /// buffer.
        /// </summary>
        public virtual void AddItemDataToArray(ArrayList ArrayData)
        {
            if (ArrayData.Count > 0)
            {
                _ArrayCacheBuilder.Append(Menu.Common.Utility.ConvertToClientArray1D(ArrayData.ToArray()));
                _ArrayCacheBuilder.Append(",");
                _ArrayCacheBuilder.Append("\r\n");
            }
        }

        /// <summary>
        /// Frames the rows as "[", CRLF, rows, "]" and drops the last comma and CRLF, so rows R1
        /// and R2 read as "[ CRLF R1, CRLF R2]". With no rows the result is "[", CRLF, "]". The
        /// trim is applied to the stored buffer, and a second read finds no trailing comma, so it
        /// returns the same text.
        /// </summary>
        public string Cache 
        {
            get 
            {       
                if (_ArrayCacheBuilder.Length >=0) 
                {
                    System.Text.StringBuilder ItemCacheBuilderGroup = new System.Text.StringBuilder();
                    ItemCacheBuilderGroup.Append("[");
                    ItemCacheBuilderGroup.Append("\r\n");

                    if (_ArrayCacheBuilder.ToString().EndsWith(",\r\n"))
                    {
                        _ArrayCacheBuilder.Remove(_ArrayCacheBuilder.Length - (",".Length + "\r\n".Length), ",".Length + "\r\n".Length);
                    }

                     ItemCacheBuilderGroup.Append(_ArrayCacheBuilder.ToString());
                     ItemCacheBuilderGroup.Append("]");

                     return ItemCacheBuilderGroup.ToString();
                 }
                 else
                 {
                    return string.Empty;
                 }
            }
        }

        /// <summary>
        /// Same window assignment form as the image cache, using this cache's Name.
        /// </summary>
        public string ClientArrayScript 
        {
            get 
            {
                return "window[\"" + Name + "\"] = " + Cache + ";\r\n";
            }
        }
 
        /// <summary>
        /// return the array builder name
        /// </summary>
        public string Name
        {
            get { return _ArrayName; }
        }
    }

    /// <summary>
    /// Builds one HTML event attribute whose value is a run of script calls, each ended by a
    /// semicolon.
    /// </summary>
    internal class MouseEventBuilder
    {
        System.Text.StringBuilder MouseHandlerHtml;
        private string BeginTag = string.Empty;
        private string EndTag = string.Empty;

        public MouseEventBuilder(MenuItem renderedItem, Htmlattributes eventType)
        {
            MouseHandlerHtml = new System.Text.StringBuilder();
            // The attribute name is the lower-cased enum member name followed by =" to open the
            // value; EndTag holds the closing double quote.
            BeginTag = Enum.GetName(typeof(Htmlattributes), eventType).ToLower() + "=\"";
            EndTag = System.Convert.ToChar('"').ToString();
        }

        public MouseEventBuilder(Htmlattributes eventType)
        {
            MouseHandlerHtml = new System.Text.StringBuilder();
            BeginTag = Enum.GetName(typeof(Htmlattributes), eventType).ToLower() + "=\"";
            EndTag = System.Convert.ToChar('"').ToString();
        }

        /// <summary>
        /// Fills the template's {0}, {1} placeholders from the arguments through AppendFormat,
        /// which throws FormatException if the template refers to a missing index. Example:
        /// ("show('{0}')", "m1") appends show('m1');, and a second call continues directly after
        /// that semicolon.
        /// </summary>
        public void AddJsCall(string callTemplate, params string[] callArguments)
        {
            MouseHandlerHtml.AppendFormat(callTemplate, callArguments);
            MouseHandlerHtml.Append(";");
        }

        /// <summary>
        /// Example: for an event member named Onclick and the call above, this returns
        /// onclick="show('m1');". With no calls it still returns the attribute, with an empty
        /// value.
        /// </summary>
        public string GetMouseHandler
        {
            get 
            {
                return BeginTag + MouseHandlerHtml.ToString() + EndTag; 
            }
        }

        public string GetMouseHandlerContent
        {
            get
            {
                return MouseHandlerHtml.ToString();
            }
        }

        /// <summary>
        /// Length in characters of the collected calls, not the number of calls; zero means nothing
        /// was added.
        /// </summary>
        public int Count
        {
            get
            {
                return MouseHandlerHtml.Length;
            }
        }
    }
}

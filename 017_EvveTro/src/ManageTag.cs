/*
 * Scans HTML text for opening tags and reads or edits their attribute and inline-style values
 * using plain string searches rather than a parser. TAGList walks the string from each '<' to the
 * following '>', uses Mid to cut out the tag and its name, and keeps only tags whose upper-cased
 * name appears in FiltriTAG, which must be filled first; FiltriTAGBase returns a fixed set of
 * seven names. A kept tag's text can go to getAttribute, which relies on Mid and SearchNumber, or
 * to AddTagValue, which calls getAttribute to find the text it replaces. getStyleAttribute reads
 * one property from a style string with a regex and Mid.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

/// <summary>
/// Descrizione di riepilogo per ManageTAG
/// </summary>
public class ManageTAG
{

    #region " . constructor ."
    public ManageTAG()
	{ 
            
        }
    #endregion



    #region Variabili

    /// <summary>
    /// One matched tag: value holds the whole text from '&lt;' to the next '&gt;' inclusive, and
    /// TagName holds the name between '&lt;' and the first space or '&gt;'.
    /// </summary>
    public struct TAGStruct
    {
        public string TagName;
        public string value; 
    }

    private ArrayList FiltriTAGBase_ = new ArrayList();

    public ArrayList FiltriTAGBase
    {
        // Each read clears and refills the same list instance, so edits made through a returned
        // reference are undone on the next read, and a FiltriTAG assigned from it is reset too.
        get
        {
            FiltriTAGBase_.Clear();
            FiltriTAGBase_.Add("TABLE");
            FiltriTAGBase_.Add("TR");
            FiltriTAGBase_.Add("TD");
            FiltriTAGBase_.Add("A");
            FiltriTAGBase_.Add("EMBED");
            FiltriTAGBase_.Add("IMG");
            FiltriTAGBase_.Add("BODY");

            return FiltriTAGBase_;
        }
    }
    private ArrayList FiltriTAG_ = new ArrayList();

    /// <summary>
    /// Starts empty, so TAGList finds nothing until it is filled. ObjFilter casts each entry to
    /// string and compares it with the upper-cased tag name, so entries must be upper-case strings.
    /// </summary>
    public ArrayList FiltriTAG
    {
        get { return FiltriTAG_; }
        set { FiltriTAG_ = value; }
    }


    #endregion

    #region Funzioni sull'HTMLString


    /// <summary>
    /// Example: "&lt;TD class=x&gt;hi&lt;/td&gt;" with "TD" in FiltriTAG yields one entry, with
    /// value "&lt;TD class=x&gt;" and TagName "TD"; the closing tag gets TagName "/td" and is
    /// dropped.
    /// </summary>
    public ArrayList TAGList(string HTMLstring)
    {

        int startIndex = 0;

        ArrayList lista = new ArrayList();

        TAGStruct objTAG = new TAGStruct();
        

        while (HTMLstring.IndexOf("<", startIndex) != -1)
        {
            objTAG.value = Mid(HTMLstring, "<", ">", startIndex);

            // Mid keeps the first character of the stop string, so this gives e.g. "<img ". A tag
            // with no space, such as "<TD>", gives "" and falls back to the whole tag. Only a
            // space ends the name, not a tab or newline.
            objTAG.TagName = Mid(objTAG.value, "<", " ", 0);

            if (objTAG.TagName == null || objTAG.TagName == "")
            {
                objTAG.TagName = Mid(objTAG.value, "<", ">", 0);
            }

            if (objTAG.TagName != null && objTAG.TagName != "")
            {
                // Drops the leading '<' and the trailing space or '>', so "<img " becomes "img".
                objTAG.TagName = objTAG.TagName.Substring(1, objTAG.TagName.Length - 2);

            }

            if (ObjFilter(objTAG))
            {
                // Adding the struct to the ArrayList boxes a copy, so reusing objTAG on later
                // passes leaves stored entries unchanged.
                lista.Add(objTAG);
                
            }
            

            // Moves one character past the current '<', so a '<' inside a tag starts another scan
            // that ends at the same '>'.
            startIndex = HTMLstring.IndexOf("<", startIndex) + 1;
            
        }

        return lista;


    }

    /// <summary>
    /// Returns the text from the first startString at or after start through the first character of
    /// the following stopString, or "" when either is missing. When both strings are equal, the
    /// stop search begins one character later, so Mid("a='x y' b", "'", "'", 0) gives "'x y'". With
    /// start -1 the stop is the last stopString in the whole text. Any other negative start, or one
    /// beyond the text's length, makes IndexOf throw.
    /// </summary>
    public string Mid(string param, string startString, string stopString, int start)
    {
        int endPos;
        int endPosTmp = -1;
        int startTmp;
        string result = "";

        if (start == -1)
        { startTmp = 0; }
        else
        { startTmp = start; }

        endPos = param.IndexOf(startString, startTmp);


        if (endPos != -1)
        {
            if (start > -1)
            {
                if (startString == stopString)
	            {
                    endPosTmp = param.IndexOf(stopString, endPos + 1);
	            }
                else
                {
                    endPosTmp = param.IndexOf(stopString, endPos);
                }
                
            }
            else if (start == -1)
            {
                endPosTmp = param.LastIndexOf(stopString);

                if (endPosTmp == endPos)
                {
                    endPosTmp = -1;
                }

            }

            if (endPosTmp != -1)
            {
                // In the -1 mode the last stopString can lie before the start match, giving a
                // negative length; the catch turns that into "", e.g. Mid("x>a<b", "<", ">", -1).
                try
                {
                    // The + 1 keeps only the first character of stopString, so a stop of "/>"
                    // contributes just '/'.
                    result = param.Substring(endPos, endPosTmp - endPos + 1);
                }
                catch
                {
                    result = "";
                }
            }
            else
            {
                result = "";
            }

        }

        return result;

    }


    private bool ObjFilter(TAGStruct obj)
    {
        bool trovato = false;
        for (int i = 0; i < FiltriTAG.Count; i++)
        {
            if (obj.TagName.ToUpper() == ((string)FiltriTAG[i]))
            {
                trovato = true;
                break;
            }

        }
        
        if (trovato)
        {
            return true;
        }

        return false;
    }
    #endregion


    #region Funzioni su TAG

    /// <summary>
    /// The name is located as its first case-insensitive occurrence anywhere in the tag text, and
    /// everything from there on is parsed; an empty name or one that does not occur gives "". Each
    /// branch leaves one delimiter at each end of result2, such as quotes, '=' signs or added
    /// spaces, which the shared code after the branches removes.
    /// </summary>
    public string getAttribute(string tagToFind,string attribute)
    {
        string result = string.Empty;
        string result2 = string.Empty;
        bool multiWord = false;
        if (attribute == null || attribute == "")
        {
            return "";
        }

        if (tagToFind.ToUpper().IndexOf(attribute.ToUpper()) > -1)
        {
            result = tagToFind.Substring(tagToFind.ToUpper().IndexOf(attribute.ToUpper())).Trim();

            // Special handling covers HREF or BACKGROUND in tags without "MAILTO:", SRC with
            // EMBED, SRC with IFRAME when the tag, upper-cased without spaces or quotes, holds
            // IUCTYPE=2 or else IUCTYPE=1 or 3 together with IUCCHNG=, and SRC with IMG and RND=.
            // All are substring tests over the whole tag.
            if ((attribute.ToUpper() == "HREF" || attribute.ToUpper() == "BACKGROUND") && tagToFind.ToUpper().IndexOf("MAILTO:") == -1 || (
                attribute.ToUpper() == "SRC" && tagToFind.ToUpper().IndexOf("EMBED") > -1 || (
                attribute.ToUpper() == "SRC" && tagToFind.ToUpper().IndexOf("IFRAME") > -1 && (
                        tagToFind.ToUpper().Replace(" ", "").Replace("'", "").Replace("\"", "").IndexOf("IUCTYPE=2") > -1 ||
                        (tagToFind.ToUpper().Replace(" ", "").Replace("'", "").Replace("\"", "").IndexOf("IUCTYPE=1") > -1 ||
                        tagToFind.ToUpper().Replace(" ", "").Replace("'", "").Replace("\"", "").IndexOf("IUCTYPE=3") > -1)
                       && tagToFind.ToUpper().Replace(" ", "").Replace("'", "").Replace("\"", "").IndexOf("IUCCHNG=") > -1
                       )
                
                ) ||
                attribute.ToUpper() == "SRC" && tagToFind.ToUpper().IndexOf("IMG") > -1 && tagToFind.ToUpper().IndexOf("RND=") > -1
                
                
                ))
            {


                // Without an '=' result2 stays empty and the method returns "".
                if (result.IndexOf("=") > -1)
                {



                    result2 = result.Substring(result.IndexOf("=") + 1, result.Length - (result.IndexOf("=") + 1));
                    string result3 = "";

                    if (result2.StartsWith(("\"")))
                    {
                        if (Mid(result2, "\"", "\"", 0) != "\"")
                        {
                            result3 = Mid(result2, "\"", "\"", 0);
                            multiWord = true;
                        }
                    }

                    if (result2.StartsWith(("'")) && Mid(result2, "'", "'", 0) != "'")
                    {
                        result3 = Mid(result2, "'", "'", 0);
                        multiWord = true;
                    }

                    // An unquoted value is cut at its first space and padded with a space on each
                    // side for the later end-stripping: href=a.htm> becomes " a.htm> ", then
                    // "a.htm>", and the final '>' removal leaves "a.htm".
                    if (result3 == "")
                    {
                        while (result2.LastIndexOf(" ") > -1)
                        {
                            result2 = result2.Substring(0, result2.LastIndexOf(" "));
                        }

                        result2 = " " + result2 + " ";
                    }
                    else
                    {
                        result2 = result3;
                    }

                   
                }

                // Rebuilds the value with a lower-case "rnd=" followed only by the digits
                // SearchNumber found, plus a trailing space that the end-stripping removes instead
                // of the closing quote. Example: "pic.jpg?rnd=123abc" in quotes becomes
                // pic.jpg?rnd=123.
                if (attribute.ToUpper() == "SRC" && tagToFind.ToUpper().IndexOf("IMG") > -1 && tagToFind.ToUpper().IndexOf("RND=") > -1)
                {
                    string imgNumber = SearchNumber(result2, "?", "rnd=");

                    int result2Start = result2.ToUpper().IndexOf("RND=");

                    if (result2Start > -1)
                    {

                        try
                        {
                            result2 = result2.Substring(0, result2Start);
                        }
                        catch
                        {
                        }

                        result2 = result2 + "rnd=" + imgNumber + " ";

                    }
                }



            }
            else if(attribute.ToUpper() == "HREF" && tagToFind.ToUpper().IndexOf("MAILTO:") > -1 )
            {





                // For mailto links the text after '=' is kept, up to its closing quote when quoted,
                // and multiWord keeps it from being cut at spaces.
                result2 = result.Substring(result.IndexOf("=") + 1, result.Length - (result.IndexOf("=") + 1));

                if (result2.StartsWith(("\"")))
                {
                    if (Mid(result2, "\"", "\"", 0) != "\"")
                    {
                        result2 = Mid(result2, "\"", "\"", 0);
                    }
                }

                if (result2.StartsWith(("'")) && Mid(result2, "'", "'", 0) != "'")
                {
                    result2 = Mid(result2, "'", "'", 0);
                }



                multiWord = true;
                
            }

            else
            {
                // The value runs from the first '=' to the next '='. If there is no next '=', it
                // runs to "/>", and after that to '>'. A quoted value runs to its closing quote.
                // The delimiters are included and are removed at 344.
                result2 = Mid(result, "=", "=", 0);

                // A quote right after '=' overrides the '=' to '=' span, so spaces inside a quoted
                // value survive.
                string afterEquals = result.Substring(result.IndexOf("=") + 1).TrimStart();
                if (afterEquals.StartsWith("\"") || afterEquals.StartsWith("'"))
                {
                    string quoted = Mid(afterEquals, afterEquals.Substring(0, 1), afterEquals.Substring(0, 1), 0);
                    if (quoted != "")
                    {
                        result2 = quoted;
                        multiWord = true;
                    }
                }

                if (result2 == "")
                {
                    result2 = Mid(result, "=", "/>", 0);

                    if (result2 == "")
                    {
                        result2 = Mid(result, "=", ">", 0);

                        if (result2 != "")
                        {
                            multiWord = true;
                        }
                    }

                }

            }

            // Values of two characters or fewer, such as an empty pair of quotes, are kept whole
            // here and handled by the quote check at the end.
            int lunghezzaIniziale = result2.Length;
            if (result2.Length > 2)
            {
                result2 = result2.Substring(1, lunghezzaIniziale - 2).Trim();
            }

            // Unless multiWord is set, cuts once at the last space: for width in "width=100
            // height=50>" the span "=100 height=" becomes "100 height" above and "100" here. The
            // empty char array makes TrimEnd trim whitespace.
            if (!multiWord  
                && result2.LastIndexOf(" ") != lunghezzaIniziale && result2.LastIndexOf(" ") > -1)
            
            {
                result2 = result2.Substring(0, result2.LastIndexOf(" ")).TrimEnd(new char[] {});
            }







        }




        // Removes every '<' and '>' in the value, not only at its ends, whenever either end has
        // one.
        if (result2.StartsWith("<") || result2.EndsWith(">"))
        {
            result2 = result2.Replace("<", "");
            result2 = result2.Replace(">", "");
        }


        // Strips one remaining pair of matching outer quotes, e.g. the two-character '' becomes
        // "".
        if ((result2.StartsWith("'") && result2.EndsWith("'")) || (result2.StartsWith("\"") && result2.EndsWith("\"")))
        {
            result2 = result2.Substring(1, result2.Length - 2);
        }

        return result2;

    }

    /// <summary>
    /// The presence test is a case-insensitive substring search over the whole tag. Example:
    /// "&lt;td&gt;" with width and 10 gives &lt;td width="10"&gt;.
    /// </summary>
    public string AddTagValue(string tag, string PropValue, string value)
    {
        // When the name is missing, the new pair is inserted just before the final character,
        // which is assumed to be '>', or before "/>" for a self-closing tag.
        if (tag.ToUpper().IndexOf(PropValue.ToUpper()) < 0)
        {
            if (tag.EndsWith("/>"))
            {
                return tag.Substring(0, tag.Length - 2).TrimEnd() + " " + PropValue + "=\"" + value + "\" />";
            }
            return tag.Substring(0, tag.Length - 1) + " " + PropValue + "=\"" + value + "\">";

        }
        else
        {
            string valore = getAttribute(tag, PropValue);

            // An existing but empty value leaves the tag unchanged. Otherwise String.Replace swaps
            // every occurrence of the old value's text in the tag, wherever it appears.
            if (valore != "" && valore != string.Empty && valore != null)
            {
                return tag.Replace(getAttribute(tag, PropValue), value);
            }
            else
            {
                return tag;
            }

            
        }
    }


    public string getStyleAttribute(string strStyle, string styleAttribute)
    {
        if (styleAttribute == null || styleAttribute == "")
        {
            return "";
        }

        string result = string.Empty;

        // The name matches only when not preceded by a letter, digit, underscore or hyphen and
        // when followed by optional whitespace and ':', so color does not match inside
        // border-color.
        Match styleMatch = Regex.Match(strStyle, "(?<![\\w-])" + Regex.Escape(styleAttribute) + "\\s*:", RegexOptions.IgnoreCase);

        if (styleMatch.Success)
        {
            try
            {
                string result1 = strStyle.Substring(styleMatch.Index).Trim();
                // Keeps text up to and including the first ';'. Without one, IndexOf gives -1, the
                // text becomes empty and the Substring below throws, so a final property with no
                // ';' returns "". Example: "color: blue;" gives ": blue;" from Mid, then "blue".
                string result2 = result1.Substring(0, result1.IndexOf(";") + 1);
                result = Mid(result2, ":", ";", 0);

                result = result.Substring(1, result.Length - 2).Trim();
            }
            catch
            {
            }


        }

        return result;

    }

    /// <summary>
    /// When separatore follows the first valoreIn, returns the characters right after that
    /// separatore up to the first one that is neither an ASCII digit nor a space, so spaces are
    /// kept in the result. valoreIn is matched case-insensitively and separatore case-sensitively;
    /// an empty string or a missing valoreIn gives "".
    /// </summary>
    public string SearchNumber(string stringa, string valoreIn, string separatore)
    {
        string imgNumber = string.Empty;

        if (stringa == "" || stringa == string.Empty)
        {
            return "";
        }

        string checkStr = stringa.ToUpper();




        if (checkStr.IndexOf(valoreIn.ToUpper()) > -1)
        {
            int startIndex = checkStr.IndexOf(valoreIn.ToUpper());
            int positionIndex = startIndex + valoreIn.Length;

            string tempString = string.Empty;

            try
            {
                tempString = stringa.Substring(positionIndex);
            }
            catch
            { }

            bool found = false;
            string nextString = string.Empty;

            int fineIndex = tempString.IndexOf(separatore)+ separatore.Length;

            try
            {
                nextString = tempString.Substring(fineIndex);
                found = true;
            }
            catch
            {
                fineIndex -= separatore.Length;
                found = false;
            }

            fineIndex = positionIndex + fineIndex;

            if (found)
            {

                Regex isNumeric = new Regex("^[0-9]*$");




                for (int i = 0; i < nextString.Length; i++)
                {


                    if (!isNumeric.IsMatch(nextString[i].ToString()))
                    {
                        if (nextString[i].ToString() != " ")
                        {
                            break;
                        }
                    }

                    fineIndex++;

                    imgNumber += nextString[i];

                }
            }

        }



        return imgNumber;

    }

    #endregion

}

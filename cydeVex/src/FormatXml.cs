/*
 * Colors XML text in a `RichTextBox` in place, by selecting ranges and setting `SelectionColor`.
 * `Format` reads the box's text once and walks it from each '<' to the next '>'. It colors the
 * text between tags, comments, element names, attribute names and quoted values. Positions are
 * indices into that text and are used as selection positions in the box. Scanning stops at the
 * first '<' that has no later '>'. The colors come from the public static fields, so changing them
 * changes every later call.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace cydeVex
{
    class FormatXml
    {
        /// <summary>
        /// Shared by every call; a change applies to all later formatting.
        /// </summary>
        public static Color HC_NODE = Color.Firebrick;
        public static Color HC_STRING = Color.Blue;
        public static Color HC_ATTRIBUTE = Color.Red;
        public static Color HC_COMMENT = Color.GreenYellow;
        public static Color HC_INNERTEXT = Color.Black;

        public static void Format(RichTextBox rtb)
        {
            int start = 0;
            string rtfText = rtb.Text;
            int index, closeIndex;
            int lastCloseIndex = -1;
            while (start < rtfText.Length)
            {
                index = rtfText.IndexOf('<', start);
                if (index < 0) return; // we're done
                // The text before the first tag is never colored. After that, the span between the
                // previous '>' and this '<' gets the inner-text color.
                if (lastCloseIndex > 0)
                {
                    rtb.Select(lastCloseIndex + 1, index - lastCloseIndex - 1);
                    rtb.SelectionColor = HC_INNERTEXT;
                }
                closeIndex = rtfText.IndexOf('>', index + 1);
                if (closeIndex < 0) return; // also done
                start = closeIndex + 1;
                lastCloseIndex = closeIndex;
                // Covers anything starting with "<!". The selection leaves out both angle
                // brackets.
                if (rtfText[index + 1] == '!') // comment
                {
                    rtb.Select(index + 1, closeIndex - index - 1);
                    rtb.SelectionColor = HC_COMMENT;
                }
                else
                {
                    // `tag` is the text between the brackets. Index `i` in `tag` is position
                    // `index + 1 + i` in the box.
                    string tag = rtfText.Substring(index + 1, closeIndex - index - 1);
                    bool inString = false;
                    int stringStart = -1;
                    int state = 0;
                    int nodeStart = 0;
                    int attributeStart = 0;
                    for (int i = 0; i < tag.Length; i++)
                    {
                        // Each quote flips `inString`. An opening quote records its position, and
                        // the closing quote colors the text strictly between the two quotes.
                        if (tag[i] == '"') inString = !inString;
                        if (inString && tag[i] == '"')
                            stringStart = i;
                        else if (tag[i] == '"')
                        {
                            rtb.Select(stringStart + index + 2, i - stringStart - 1);
                            rtb.SelectionColor = HC_STRING;
                        }
                        switch (state)
                        {
                            case 0: // before the node name
                                if (!char.IsWhiteSpace(tag, i))
                                {
                                    nodeStart = i;
                                    state = 1;
                                }
                                break;
                            case 1: // inside the node name
                                if (char.IsWhiteSpace(tag, i))
                                {
                                    // The span starts one character before the name, so for a name
                                    // at the tag's start, the '<' is colored too. It ends just
                                    // before the whitespace.
                                    rtb.Select(nodeStart + index, i - nodeStart + 1);
                                    rtb.SelectionColor = HC_NODE;
                                    state = 2;
                                }
                                break;
                            case 2: // before an attribute name
                                if (!char.IsWhiteSpace(tag, i))
                                {
                                    attributeStart = i;
                                    state = 3;
                                }
                                break;
                            case 3: // inside an attribute name
                                if (char.IsWhiteSpace(tag, i) || tag[i] == '=')
                                {
                                    // As with node names, the span starts one character before the
                                    // attribute name, which is the preceding whitespace. It stops
                                    // just before '=' or the whitespace.
                                    rtb.Select(attributeStart + index, i - attributeStart + 1);
                                    rtb.SelectionColor = HC_ATTRIBUTE;
                                    state = 4;
                                }
                                break;
                            case 4: // inside an attribute value
                                // Only the closing quote ends a value, so whitespace inside quotes
                                // does not start a new attribute.
                                if (tag[i] == '"' && !inString) state = 2;
                                break;
                        }
                    }
                    // A tag with no whitespace, such as "</item>" or "<br/>", never leaves state
                    // 1. Its whole inner text, "/item" for example, is colored as a node name.
                    if (state == 1)
                    {
                        rtb.Select(index + 1, tag.Length);
                        rtb.SelectionColor = HC_NODE;
                    }
                }
            }
        }
    }

}

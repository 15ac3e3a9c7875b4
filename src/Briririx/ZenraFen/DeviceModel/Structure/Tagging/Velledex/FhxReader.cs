using System;
using System.IO;
using System.Xml;


namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Velledex
{
    /// <summary>
    /// This class reads the Velledex FHX file format and provides its content as an XML document.
    /// 
    /// Since FHX files are only a structured textfile but not in XML format, the only solution at this point is a manual parser.
    /// An XML DOM document is created as result of the parse process, because a FHX file has a block structure.
    /// Furthermore the XmlDocument class supports easy handling of fixed structures like in FHX files.
    /// </summary>
    public class FhxReader
    {
        #region Parse State enum

        /// <summary>
        /// States the state machine of this class can have.
        /// </summary>
        private enum ParseState
        {
            /// <summary>
            /// FindIdentifier and FindBlockStart only skip whitespace and then switch to their Read
            /// state on the next loop pass.
            /// </summary>
            FindIdentifier,
            ReadIdentifier,
            ProcessIdentifier,
            FindBlockStart,
            ReadBlockStart,
            ReadAtrributeName,
            ReadAtrributeOperator,
            ReadAtrributeValue
        }

        #endregion

        #region Public constants

        /// <summary>
        /// These tag names form the XML output: blocks, properties, and attributes inside a block
        /// header.
        /// </summary>
        public const string BlockTagName = "block";
        public const string PropertyTagName = "property";
        public const string AttributeTagName = "attribute";

        #endregion

        #region Private constants

        /// <summary>
        /// Both CR and LF count as whitespace; line counting happens in ReadChar.
        /// </summary>
        private const string WhiteSpaces = "\r\n\t ";

        /// <summary>
        /// Only these characters may start an identifier or an unquoted value; a quote may start a
        /// value as well.
        /// </summary>
        private const string AlphaNumericChars = "-_0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        #endregion

        #region Public Event ParseException

        /// <summary>
        /// Class for describing parsing exceptions that were detected by the state machine
        /// </summary>
        public class FhxParseExceptionEventArgs : EventArgs
        {
            private readonly Int32 _line = -1;
            private readonly Int32 _column = -1;
            private readonly String _message = String.Empty;

            public FhxParseExceptionEventArgs(Int32 line, Int32 column, String message)
            {
                _line = line;
                _column = column;
                _message = message;

                Handled = false;
            }

            /// <summary>
            /// A handler sets Handled to true to stop OnParseException from throwing; the parse
            /// still returns false.
            /// </summary>
            public Boolean Handled { get; set; }
            public Int32 Line { get { return _line; } }
            public Int32 Column { get {return _column;} }
            public String Message { get { return _message; } }
        }

        /// <summary>
        /// Parsing exception if an event handler for ParseException events is not available.
        /// </summary>
        public class FhxParseException : Exception
        {
            public FhxParseException(String message) : base(message)
            {}
            public FhxParseException(String message, Exception innerException) : base(message, innerException)
            { }
        }

        public delegate void FhxParseExceptionEventHandler(Object sender, FhxParseExceptionEventArgs e);
        public event FhxParseExceptionEventHandler ParseException;

        #endregion

        #region private Variables

        private StreamReader _fhxStream;
        private XmlDocument _xmlDoc;
        private String _file;
        private Int32 _line;
        private Int32 _column;
        private Boolean _inLineBreak;

        #endregion

        #region Public Property FhxXmlDocument

        /// <summary>
        /// Property to get the fhx file parsed results as a dom document.
        /// Is null before Parse has been called.
        /// </summary>
        public XmlDocument FhxXmlDocument
        {
            get { return _xmlDoc; }
        }

        #endregion

        #region Public Parse method

        /// <summary>
        /// Parse the given FHX file and build a XmlDocument from its results.
        /// </summary>
        /// <param name="file">The filename including the complete path information.</param>
        /// <returns>true on success.</returns>
        public Boolean Parse(String file)
        {
            // All parse state is reset so one reader can parse several files in turn; line numbers
            // start at 1 and columns at 0.
            _file = file;

            _xmlDoc = null;
            _line = 1;
            _column = 0;
            _inLineBreak = false;

            Boolean result;

            try
            {
                _fhxStream = new StreamReader(file);
                _xmlDoc = new XmlDocument();

                XmlElement rootNode = _xmlDoc.CreateElement("fhx");
                _xmlDoc.AppendChild(rootNode);

                // The root fhx element is the only node whose parent is the document, and
                // ParseBlock uses that to tell the top level from nested blocks.
                result = ParseBlock(rootNode);
            }
            catch (Exception e)
            {
                // unexpected exceptions are handled without continuation
                OnParseException("Unexpected exception during parsing: " + e.Message, e);
                // Without a handler that sets Handled, OnParseException throws again here, so the
                // exception leaves Parse after the stream is closed.
                result = false;
            }
            finally
            {
                if (_fhxStream != null)
                    _fhxStream.Close();
            }

            _fhxStream = null;
            return result;
        }

        #endregion

        #region private Parse methods

        /// <summary>
        /// This method actually parses a FHX block recursively.
        /// </summary>
        /// <param name="blockNode">The node the results should be written to. The root node is always a fhx node.
        /// </param>
        /// <returns>true on success, false if a parse error was signaled by a ParseException event</returns>
        private Boolean ParseBlock(XmlElement blockNode)
        {
            XmlElement xmlAttributeOrPropertyNode = null;
            // Parsing starts in ReadIdentifier because SkipWhitespaces above has already moved to
            // the first non-whitespace character.
            ParseState state = ParseState.ReadIdentifier;
            String identifier = "";

            Int32 iChar = SkipWhitespaces();
            Boolean foundEndBlock = false;

            while (iChar >= 0 && !foundEndBlock)
            {
                // A comment can appear before any token; when a '/' does not start a comment, it
                // falls through to the current state.
                while (iChar == '/' && SkipComment(ref iChar))
                {
                    SkipWhitespaces(ref iChar);
                }

                if (iChar < 0) break;

                switch (state)
                {
                    case ParseState.FindIdentifier:
                        SkipWhitespaces(ref iChar);
                        state = ParseState.ReadIdentifier;
                        break;

                    case ParseState.ReadIdentifier:
                        // The closing brace is left unconsumed; the caller reads past it with
                        // ReadChar after the recursive call returns.
                        if (iChar == '}') foundEndBlock = true;
                        else
                            if (AlphaNumericChars.IndexOf((Char)iChar) != -1)
                            {
                                identifier = ReadValue(ref iChar);
                                SkipWhitespaces(ref iChar);
                                state = ParseState.ProcessIdentifier;
                            }
                            else 
                            {
                                OnParseException("Unexpected character! Expected '}' for block end or alphanumeric character for block identifier/property name!");
                                return false;
                            }
                        break;

                    case ParseState.ProcessIdentifier:
                        // An identifier followed by '=' is a plain key=value property; anything
                        // else starts a block with that name.
                        if (iChar == '=') state = ParseState.ReadAtrributeOperator;
                        else
                        {
                            xmlAttributeOrPropertyNode = _xmlDoc.CreateElement(BlockTagName);
                            xmlAttributeOrPropertyNode.SetAttribute("name", identifier);
                            blockNode.AppendChild(xmlAttributeOrPropertyNode);
                            state = ParseState.FindBlockStart;
                        }
                        break;

                    case ParseState.FindBlockStart:
                        SkipWhitespaces(ref iChar);
                        state = ParseState.ReadBlockStart;
                        break;

                    case ParseState.ReadBlockStart:
                        if (iChar == '{')
                        {
                            // recursive
                            if (!ParseBlock(xmlAttributeOrPropertyNode)) return false;
                            xmlAttributeOrPropertyNode = null;
                            iChar = ReadChar();
                            state = ParseState.FindIdentifier;
                        }
                        else if (AlphaNumericChars.IndexOf((Char)iChar) != -1) state = ParseState.ReadAtrributeName;
                        else
                        {
                            OnParseException("Unexpected character! Expected '{' for black start or alphanumeric character for block attribute!");
                            return false;
                        }
                        break;

                    case ParseState.ReadAtrributeName:
                        identifier = ReadValue(ref iChar);
                        SkipWhitespaces(ref iChar);
                        state = ParseState.ReadAtrributeOperator;
                        break;

                    case ParseState.ReadAtrributeOperator:
                        if (iChar == '=')
                        {
                            iChar = ReadChar();
                            SkipWhitespaces(ref iChar);
                            state = ParseState.ReadAtrributeValue;
                        }
                        else
                        {
                            OnParseException("Unexpected character! Expected '=' for key=value assignment!");
                            return false;
                        }
                        break;

                    case ParseState.ReadAtrributeValue:
                        // A '{' after '=' opens a nested property block, which is allowed only
                        // when no block header is pending.
                        if (iChar == '{')
                        {
                            if (xmlAttributeOrPropertyNode != null)
                            {
                                OnParseException("Unexpected block start character '{' found! Block start is not allowed inside block attribute assignment!");
                                return false;
                            }

                            xmlAttributeOrPropertyNode = _xmlDoc.CreateElement(PropertyTagName);
                            xmlAttributeOrPropertyNode.SetAttribute("name", identifier);
                            blockNode.AppendChild(xmlAttributeOrPropertyNode);

                            // recursive
                            if (!ParseBlock(xmlAttributeOrPropertyNode)) return false;
                            xmlAttributeOrPropertyNode = null;
                            iChar = ReadChar();
                            state = ParseState.FindIdentifier;
                        }
                        else if (iChar == '\"' || AlphaNumericChars.IndexOf((Char)iChar) != -1)
                        {
                            String valueString = ReadValue(ref iChar);
                            // Inside a block header the value becomes an attribute of that block
                            // and the parser waits for more attributes or '{'; otherwise it is a
                            // standalone property.
                            if (xmlAttributeOrPropertyNode != null)
                            {
                                XmlElement attrNode = _xmlDoc.CreateElement(AttributeTagName);
                                attrNode.SetAttribute("name", identifier);
                                attrNode.SetAttribute("value", valueString);
                                xmlAttributeOrPropertyNode.AppendChild(attrNode);
                                state = ParseState.FindBlockStart;
                            }
                            else
                            {
                                XmlElement attrNode = _xmlDoc.CreateElement(PropertyTagName);
                                attrNode.SetAttribute("name", identifier);
                                attrNode.SetAttribute("value", valueString);
                                blockNode.AppendChild(attrNode);
                                state = ParseState.FindIdentifier;
                            }
                        }
                        else
                        {
                            OnParseException("Unexpected character! Expected '\"' or alphanumeric character for start of value!");
                            return false;
                        }
                        break;
                }
            }

            // End of file is valid only at the root level, and a closing brace is valid only
            // inside a nested block; either mismatch means unbalanced braces.
            if (iChar < 0)
            {
                if (!ReferenceEquals(blockNode.ParentNode, _xmlDoc))
                {
                    OnParseException("Unexpected end of _file! Probably unsymmetric use of block characters '{' and '}'.");
                    return false;
                }
            }
            else if (ReferenceEquals(blockNode.ParentNode, _xmlDoc))
            {
                OnParseException("Unexpected end of block! Probably unsymmetric use of block characters '{' and '}'.");
                return false;
            }

            return true;
        }

        #endregion

        #region private helper methods

        /// <summary>
        /// Reads a value from the stream until the value ends.
        /// </summary>
        /// <param name="iChar">Holds the first iChar of the value.</param>
        /// <returns>The parsed value.</returns>
        private String ReadValue(ref Int32 iChar)
        {
            String result = "";

            // iChar < 0: end of file, nothing to read
            // WhiteSpaces.IndexOf(...) < 0: no valid iChar found
            if (iChar >= 0 && WhiteSpaces.IndexOf((Char)iChar) < 0)
            {
                String stopCharacters;

                // A quote starts a quoted value that ends with the next quote.
                if (iChar == '\"')
                {
                    stopCharacters = "\"";
                    result += (Char)iChar;
                    iChar = ReadChar();
                }
                else
                {
                    // Unquoted values also end at '=', '{' or '/', so "a=b" splits into name and
                    // value with no spaces.
                    stopCharacters = WhiteSpaces + "={/";
                }

                while (iChar >= 0 && stopCharacters.IndexOf((Char)iChar) < 0)
                {
                    result += (Char)iChar;
                    iChar = ReadChar();
                }

                // close the quoted value in the end
                if (iChar == '\"')
                {
                    result += (Char)iChar;
                    iChar = ReadChar();
                }
            }

            return result;
        }

        /// <summary>
        /// Read the stream until its end or a character other than whitespaces occur.
        /// </summary>
        /// <returns>The first character which is not a whitespace or EOF.</returns>
        private Int32 SkipWhitespaces()
        {
            Int32 iChar = ReadChar();
            SkipWhitespaces(ref iChar);
            return iChar;
        }

        /// <summary>
        /// Read the stream until its end or a character other than whitespaces occur.
        /// </summary>
        /// <param name="iChar">The first character which is not a whitespace.</param>
        private void SkipWhitespaces(ref Int32 iChar)
        {
            while (iChar >= 0 && WhiteSpaces.IndexOf((Char)iChar) >= 0) iChar = ReadChar();
        }

        /// <summary>
        /// Skips stream content if it is a C style comment (/* comment */).
        /// </summary>
        /// <param name="iChar">The current character position.</param>
        /// <returns>true if the cursor position is a comment, false if not.</returns>
        private Boolean SkipComment(ref Int32 iChar)
        {
            // Peek looks at the next character without consuming it, so a lone '/' is left in
            // place for the caller.
            Int32 nextChar = _fhxStream.Peek();

            if (iChar == '/' && nextChar == '*')
            {
                // c style comment
                ReadChar();
                nextChar = -1;

                do
                {
                    iChar = ReadChar();
                    if (iChar == '*') nextChar = _fhxStream.Peek();
                }
                while (iChar >= 0 && (iChar != '*' || nextChar != '/'));

                // Both the '/' and the next character are consumed, so iChar points to the first
                // character after the comment. An unclosed comment ends at EOF.
                if (iChar >= 0)
                {
                    ReadChar();
                    iChar = ReadChar();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Read the next character from _fhx stream.
        /// </summary>
        /// <returns>The next character in _fhx stream.</returns>
        private Int32 ReadChar()
        {
            Int32 iChar = _fhxStream.Read();

            // A CRLF pair counts as a single line: CR moves to the next line and sets the flag, so
            // the LF that follows it does not count again. A lone LF counts as one line.
            if (iChar == '\r')
            {
                _line++;
                _column = 0;
                _inLineBreak = true;
            }
            else if (iChar == '\n')
            {
                if (!_inLineBreak)
                {
                    _line++;
                    _column = 0;
                }
            }
            else
            {
                _column++;
                _inLineBreak = false;
            }

            return iChar;
        }

        /// <summary>
        /// Converts the parse exception into an ParseException event.
        /// </summary>
        /// <param name="message">The Parse Error message to be handled by the event.</param>
        protected void OnParseException(String message) { OnParseException(message, null); }

        /// <summary>
        /// Converts the parse exception into an ParseException event.
        /// If the event is not handled, a FhxParseException is thrown.
        /// </summary>
        /// <param name="message">The Parse Error message to be handled by the event.</param>
        /// <param name="innerException">Optional exception that caused message</param>
        protected virtual void OnParseException(String message, Exception innerException)
        {
            // The error position is the line and column of the last character read.
            FhxParseExceptionEventArgs args = new FhxParseExceptionEventArgs(_line, _column, message);
            if (ParseException != null) ParseException(this, args);
            if (!args.Handled) throw new FhxParseException(String.Format("{0}({1},{2}):{3}", _file, _line, _column, message), innerException);
        }

        #endregion
    }
}

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;

namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Base implementation of <see cref="IOutputData"/>.
    /// </summary>
    [DebuggerDisplay("Error/Warning {this.ErrorNumber}: {this.Message}")]
    public class BaseOutputData : IOutputData
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseOutputData"/> class.
        /// </summary>
        /// <param name="message">The description of the error/warning.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="errorNumber">The error number.</param>
        /// <param name="lineInfo">The location information of the message.</param>
        /// <exception cref="ArgumentNullException">The value of 'message' is null.</exception>
        public BaseOutputData(string message, Severity severity, int errorNumber = 0, IXmlLineInfo lineInfo = null)
        {
            // Empty messages are also rejected, although the exception names only null.
            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentNullException("message");
            }

            Message = message;
            Severity = severity;
            ErrorNumber = errorNumber;

            // Line and column stay 0 when no line info is given or the reader has none.
            if (lineInfo != null)
            {
                if (lineInfo.HasLineInfo())
                {
                    Line = lineInfo.LineNumber;
                    Column = lineInfo.LinePosition;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseOutputData" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="errorNumber">The error number.</param>
        /// <param name="file">The file causing this error/warning.</param>
        /// <param name="position">Position information including line and column.</param>
        /// <exception cref="System.ArgumentNullException">The value of 'message' is null.</exception>
        public BaseOutputData(string message, Severity severity, int errorNumber, FileInfo file, string position = null)
        {
            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentNullException("message");
            }

            Message = message;
            Severity = severity;
            ErrorNumber = errorNumber;
            File = file;
            Position = position;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseOutputData"/> class.
        /// </summary>
        /// <param name="outputData">The output data.</param>
        /// <param name="errorNumber">The error number.</param>
        /// <exception cref="System.ArgumentNullException">The value of 'outputData' is null.</exception>
        public BaseOutputData(IOutputData outputData, int errorNumber)
        {
            // Copies every field of the given output data but replaces the error number.
            if (outputData == null)
            {
                throw new ArgumentNullException("outputData");
            }

            Line = outputData.Line;
            Column = outputData.Column;
            ExtPos = outputData.ExtPos;
            ExtPos2 = outputData.ExtPos2;
            Position = outputData.Position;
            HelpId = outputData.HelpId;
            Severity = outputData.Severity;
            Message = outputData.Message;
            File = outputData.File;
            EditFormat = outputData.EditFormat;
            // Line, column and the other positions are copied as they are, so the copy points to
            // the same location.
            Scope = outputData.Scope;
            ErrorNumber = errorNumber;
        }

        #endregion

        #region IOutputData Members

        /// <summary>
        /// Gets or sets the line.
        /// </summary>
        /// <value>
        /// The line.
        /// </value>
        public int Line { get; set; }

        /// <summary>
        /// Gets or sets the column.
        /// </summary>
        /// <value>
        /// The column.
        /// </value>
        public int Column { get; set; }

        /// <summary>
        /// Gets or sets the ext pos.
        /// </summary>
        /// <value>
        /// The ext pos.
        /// </value>
        /// <see cref="https://msdn.microsoft.com/en-us/library/envdte.vsoutputtextpos.exttextpos.aspx"/>
        public uint ExtPos { get; set; }

        /// <summary>
        /// Gets or sets the ext pos2.
        /// </summary>
        /// <value>
        /// The ext pos2.
        /// </value>
        /// <see cref="https://msdn.microsoft.com/en-us/library/envdte.vsoutputtextpos.exttextpos2.aspx"/>
        public uint ExtPos2 { get; set; }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>
        /// The position.
        /// </value>
        public string Position { get; set; }

        /// <summary>
        /// Gets or sets the help id.
        /// </summary>
        /// <value>
        /// The help id.
        /// </value>
        public int HelpId { get; set; }

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        /// <value>
        /// The severity.
        /// </value>
        public Severity Severity { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the file.
        /// </summary>
        /// <value>
        /// The file.
        /// </value>
        public FileInfo File { get; set; }

        /// <summary>
        /// Gets or sets the edit format.
        /// </summary>
        /// <value>
        /// The edit format.
        /// </value>
        public EditFormat EditFormat { get; set; }

        /// <summary>
        /// Gets or sets the scope.
        /// </summary>
        /// <value>
        /// The scope.
        /// </value>
        public string Scope { get; set; }

        /// <summary>
        /// Gets or sets the error number.
        /// </summary>
        public int ErrorNumber
        {
            get;
            set;
        }
        
        #endregion

        /// <summary>
        /// Determines whether the result represents an error.
        /// </summary>
        /// <param name="result">
        /// The result.
        /// </param>
        /// <returns>
        /// True if the output data represents an error, false otherwise.
        /// </returns>
        public static bool IsError(IOutputData result)
        {
            // Only Error and Fatal count as errors; null is treated as no error.
            bool isError = false;     
            if (result != null)
            {
              if (result.Severity == Severity.Error || result.Severity == Severity.Fatal)
              {
                  isError = true;
              } 
            }

            return isError;
        }
    }
}

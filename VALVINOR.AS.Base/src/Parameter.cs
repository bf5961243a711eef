using System;
using System.Diagnostics;

namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Represents a parameter.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{this.Id}: {this.Value}")]
    public class Parameter : IParameter
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter"/> class.
        /// </summary>
        /// <param name="id">
        /// The unique ID of a parameter.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="dataType">
        /// The data type of the parameter. Default: STRING
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// If the ID is null or empty.
        /// </exception>
        public Parameter(string id, string value, IecTypeCode dataType = IecTypeCode.STRING)
        {
            // An empty ID is rejected too, although the exception names only null.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }

            Id = id;
            // The value may be null; it is kept as a string whatever the data type, and no check
            // ties it to that type.
            Value = value;
            DataType = dataType;
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the unique ID of an parameter.
        /// </summary>
        /// <value>
        /// The unique ID of an parameter.
        /// </value>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Gets the data type.
        /// </summary>
        /// <value>
        /// The data type of the parameter.
        /// </value>
        public IecTypeCode DataType { get; private set; }
        #endregion
    }
}

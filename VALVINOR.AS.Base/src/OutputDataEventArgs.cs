using System;

namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Basic arguments for event to report output data.
    /// </summary>
    public class OutputDataEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputDataEventArgs" /> class.
        /// </summary>
        /// <param name="outputData">The output data.</param>
        /// <exception cref="ArgumentNullException">The value of 'outputData' is null.</exception>
        public OutputDataEventArgs(IOutputData outputData)
        {
            // Event arguments always carry output data; handlers need not check for null.
            if (outputData == null)
            {
                throw new ArgumentNullException("outputData");
            }

            // Set once here; the private setter keeps it fixed after construction.
            OutputData = outputData;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the output data.
        /// </summary>
        /// <value>
        /// The output data.
        /// </value>
        public IOutputData OutputData { get; private set; }
        #endregion
    }
}

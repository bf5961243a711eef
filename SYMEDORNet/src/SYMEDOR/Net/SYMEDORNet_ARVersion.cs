using System;
using System.Collections.Generic;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_ARVersion
    {
        string _versionAsString;
        Version _version;

        public SYMEDORNet_ARVersion(string versionAsString)
        {
            SetVersionAsString(versionAsString);
        }

        // just for the serialization, we need the default
        public SYMEDORNet_ARVersion()
        {
            SetVersionAsString("A1.00");
        }

        public Version GetVersion()
        {
            return _version;
        }

        public string GetVersionAsString()
        {
            return _versionAsString;
        }

        /// <summary>
        /// Accepts "A1.00", "A100" or "A0100" style strings. The leading letter becomes a trailing
        /// fourth part, with 'A' giving 1, so "A1.00" parses as 1.00.1 and "B0412" becomes
        /// "04.12.2".
        /// </summary>
        void SetVersionAsString(string versionAsString)
        {
            string upper = versionAsString.ToUpper();
            _versionAsString = upper;

            // Strings without a leading letter go straight to Version, so an empty string throws
            // there.
            if (upper.Length > 0 && Char.IsLetter(_versionAsString[0]))
            {
                // is a letter as a prefix
                if (_versionAsString.IndexOf(".") == -1)
                {
                    // there is no point, insert it
                    if (_versionAsString.Length == 4)
                    {
                        // insert point after second character
                        _versionAsString = _versionAsString.Insert(2, ".");
                    }
                    else if (_versionAsString.Length == 5)
                    {
                        // insert point after third character
                        _versionAsString = _versionAsString.Insert(3, ".");
                    }
                }
                // now, we have five characters
                // an A1.00 format, convert it to 1.00.1
                char first = _versionAsString[0];
                // 'A' gives 1, 'B' gives 2 and so on.
                string letterNumber = string.Format("{0}", first - 'A' + 1);
                versionAsString = _versionAsString.Remove(0, 1);
                versionAsString += ".";
                versionAsString += letterNumber;
            }

            _version = new Version(versionAsString);
        }
    }
}

/*
 * Loads ReportSettings from an XML file given at construction. A missing file or any read or
 * deserialization error gives an empty list instead of an exception.
 */
using System.IO;
using System.Xml.Serialization;

namespace VALVINOR.AS.Base.Logging.ReportLogging
{
    public class ReportSettingsDao
    {
        private readonly FileInfo _reportSettingsFile;

        public ReportSettingsDao(FileInfo reportSettingsFile)
        {
            _reportSettingsFile = reportSettingsFile;
        }

        public ReportSettings Load()
        {
            // This is set first so that the empty list is returned when the file is absent or the
            // catch swallows an error.
            var settings = new ReportSettings();
            try
            {
                if (_reportSettingsFile.Exists)
                {
                    var xmlSerializer = new XmlSerializer(typeof(ReportSettings));
                    using (var reader = new StreamReader(_reportSettingsFile.FullName))
                    {
                        settings = (ReportSettings)xmlSerializer.Deserialize(reader);
                    }
                }
            }
            catch
            {
            }

            return settings;
        }
    }
}

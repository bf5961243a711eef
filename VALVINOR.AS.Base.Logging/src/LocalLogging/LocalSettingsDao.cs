/*
 * Reads and writes a LocalSettings object as XML in the one file given at construction. Load
 * returns a new default LocalSettings when the file is missing, unreadable or malformed. Save
 * creates the parent directory if needed, and any error it hits is dropped.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace VALVINOR.AS.Base.Logging.LocalLogging
{
    class LocalSettingsDao
    {
        private readonly FileInfo _localSettingsFile;

        public LocalSettingsDao(FileInfo localSettingsFile)
        {
            _localSettingsFile = localSettingsFile;
        }

        public LocalSettings Load()
        {
            LocalSettings localSettings;
            var xmlSerializer = new XmlSerializer(typeof(LocalSettings));
            try
            {
                using (var sr = new StreamReader(_localSettingsFile.FullName))
                {
                    localSettings = (LocalSettings)xmlSerializer.Deserialize(sr);
                }
            }
            catch
            {
                return new LocalSettings();
            }

            return localSettings;
        }

        public void Save(LocalSettings localSettings)
        {
            var directory = _localSettingsFile.Directory;
            try
            {
                // The folder is created first because StreamWriter does not create folders and
                // would throw, losing the save.
                if (directory != null && !directory.Exists)
                {
                    directory.Create();
                }
                var xmlSerializer = new XmlSerializer(typeof(LocalSettings));
                // StreamWriter replaces any existing contents, so each Save rewrites the whole
                // file.
                using (var sw = new StreamWriter(_localSettingsFile.FullName))
                {
                    xmlSerializer.Serialize(sw, localSettings);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

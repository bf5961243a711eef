/*
 * Finds the settings entry for a logger name, falling back to a new default ComponentSettings.
 */
using VALVINOR.AS.Base.Logging.ReportLogging;
using System.Linq;

namespace VALVINOR.AS.Base.Logging.Extensions
{
    internal static class ReportSettingsExtensions
    {
        public static ComponentSettings GetComponentSettingsForName(this ReportSettings instance, string uniqueLoggerName)
        {
            // A null settings list also gives null here and so gets the defaults; with duplicate
            // names the first entry wins.
            var componentSettings = instance?.FirstOrDefault(x => x.Name == uniqueLoggerName);

            if (componentSettings == null)
            {
                componentSettings = new ComponentSettings();
            }

            return componentSettings;
        }
    }
}

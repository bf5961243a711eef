/*
 * A list of per-component settings, which ReportSettingsDao reads from XML as one document.
 */
using System;
using System.Collections.Generic;

namespace VALVINOR.AS.Base.Logging.ReportLogging
{
    [Serializable]
    public class ReportSettings:List<ComponentSettings>
    {
    }
}

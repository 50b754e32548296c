using System.Collections.Generic;

namespace Telvenor.SmartCardManager
{
    /// <summary>
    /// An inserted card: its type name (e.g. "eGK", "eHBA") and the applications found on it.
    /// </summary>
    public interface ISCard
    {
        string Type { get; }

        List<ISCApp> Apps { get; }
    }

    /// <summary>
    /// An application on a card (eGK: AppPD, AppVD; eHBA: AppQES).
    /// </summary>
    public interface ISCApp
    {
    }
}

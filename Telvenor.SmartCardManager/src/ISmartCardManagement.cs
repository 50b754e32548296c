using System.Collections.Generic;

namespace Telvenor.SmartCardManager
{
    /// <summary>
    /// A card-reader driver (PC/SC resource manager or CT-API library) and the readers it offers.
    /// </summary>
    public interface ISmartCardManagement
    {
        List<string> ReaderNames { get; }

        List<ISmartCardManager> Readers { get; }

        ISmartCardManager GetReader(string name);
    }
}

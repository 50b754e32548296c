/*
 * One named service from the directory with its version entries; Versions stays null until
 * assigned.
 */
using System.Collections.Generic;

namespace fenlaNex.Connect.TI.Services.ConnectorCommon.Models
{
    public class ServiceInformation
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public List <ServiceVersion> Versions { get; set; }
    }
}

/*
 * Response listing drugs grouped under DrugGroupInfo, each group holding its own collection of
 * DrugInfo entries; unlike the IStatusCodeResponse types, it carries no status code.
 */
using System.Collections.Generic;

namespace fenlaNex.Core.Service.V1.Drug
{
    public class GetListResponse
    {
        public ICollection<DrugGroupInfo> Groups { get; set; }

        public class DrugGroupInfo
        {
            public int Id { get; set; }

            public string Name { get; set; }

            public ICollection<DrugInfo> Drugs { get; set; }
        }

        public class DrugInfo
        {
            public int Id { get; set; }

            public string Name { get; set; }

            public string Shortcut { get; set; }
        }
    }
}

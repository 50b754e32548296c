/*
 * One test within a result, with its identifiers, test number and description, flags for
 * one-material and group tests, and its TestMaterial.
 */
using Newtonsoft.Json;

namespace fenlaNex.Core.Api.V2.Common
{
    public class ResultTest
    {
        public int Id { get; set; }

        public string Ident { get; set; }

        public string AltOrderIdent { get; set; }

        public string Description { get; set; }

        public string TestNo { get; set; }

        public bool IsOneMaterial { get; set; }

        public bool IsGroup { get; set; }

        public TestMaterial Material { get; set; }
    }
}

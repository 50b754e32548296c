/*
 * Material of a test; with default Newtonsoft settings the JSON key is Spezification as spelled.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public class TestMaterial
    {
        public int Id { get; set; }
        public string No { get; set; }
        public string Shortcut { get; set; }
        public string Name { get; set; }
        public string Spezification { get; set; }
    }
}

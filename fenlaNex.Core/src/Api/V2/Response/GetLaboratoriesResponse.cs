/*
 * One laboratory with an integer id, a name, a postal address and website, email, phone and fax
 * contacts as plain strings.
 */
namespace fenlaNex.Core.Api.V2.Response
{
    public class GetLaboratoriesResponse
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
        public string Website { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
    }
}

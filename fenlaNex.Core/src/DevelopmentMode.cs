/*
 * Development modes reported through ISettings: None, Staging or Development.
 */
namespace fenlaNex.Core
{
    public enum DevelopmentMode
    {
        None,
        Staging,
        Development
    }
}

/*
 * Selects a data box's special treatment: None or the one named alternative.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;
public enum DataBoxSpecialTreatment
{
    None,

    Medistar
}

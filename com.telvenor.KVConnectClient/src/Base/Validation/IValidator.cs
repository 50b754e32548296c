/*
 * Checks a value of type T and reports the outcome as a ValidateResult.
 */
namespace com.telvenor.KVConnectClient.Base.Validation
{
    public interface IValidator<T>
    {
        KVConnectClient.Validate.ValidateResult Validate(T toValidate);
    }
}

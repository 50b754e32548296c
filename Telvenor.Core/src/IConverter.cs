/*
 * Defines two-way conversion between a type M and a type R.
 */
namespace Telvenor.Core
{
    public interface IConverter<M, R>
    {
        R ConvertFrom(M source);

        M ConvertTo(R source);
    }
}

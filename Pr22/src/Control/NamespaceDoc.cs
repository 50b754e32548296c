/*
 * Empty placeholder class declared in the Pr22.Control namespace.
 */
namespace Pr22.Control
{
    class NamespaceDoc
    {
    }
}

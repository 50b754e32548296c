/*
 * Declares an empty internal class in the Pr22.Task namespace.
 */
namespace Pr22.Task
{
    internal class NamespaceDoc { }
}

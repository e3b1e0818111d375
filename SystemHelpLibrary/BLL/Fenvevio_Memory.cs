/*
 * Empty internal class with no members and no behavior.
 */
using SystemHelpLibrary.Model;
namespace SystemHelpLibrary.BLL
{
    class Fenvevio_Memory
    {
    }
}

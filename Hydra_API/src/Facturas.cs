/*
 * Declares an empty Facturas class with no members.
 */
namespace Hydra_API {
    public class Facturas {
    }
}

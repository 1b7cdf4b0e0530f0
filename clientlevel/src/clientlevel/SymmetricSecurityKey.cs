/*
 * Declares an internal class holding no state, with one parameterless constructor.
 */
namespace clientlevel
{
    using System.Dynamic;
    using System.Net.Http;
    using System.Security.Cryptography;

    class SymmetricSecurityKey
    {
        public SymmetricSecurityKey() { }
    }
}

/*
 * Declares an empty parameter type that has only a no-argument constructor.
 */
namespace GirlVideo.Services
{
    public class Parameter
    {
        public Parameter()
        {
        }
    }
}

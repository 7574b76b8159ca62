/*
 * Declares an empty abstract base class for message types.
 */
namespace PhysicalInterface.Message
{
    public abstract class Messages
    {

        protected Messages()
        {
        }
    }
}

/*
 * Declares a class holding one private byte array field and no other members.
 */
namespace DeviceManagerControlPrimatives
{
    public class Foo
    {
        byte[] mValue;
    }
}

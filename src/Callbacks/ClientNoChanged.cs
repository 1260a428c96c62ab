/*
 * Declares a callback type that receives an integer client number.
 */
namespace Callbacks
{
    public delegate void ClientNoChanged(int cNo);
}

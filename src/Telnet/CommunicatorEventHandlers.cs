/*
 * Callback signatures for received raw bytes and for caught exceptions.
 */
namespace Telnet {
    public delegate void DataReceived(object sender, byte[] bytes);
    public delegate void ExceptionCaught(System.Exception Exception);
}

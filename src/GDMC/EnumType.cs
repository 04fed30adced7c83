/*
 * Message kinds, numbered upward from Announce at 1 to Command at 7, so zero matches no kind.
 */
using GDMC.Properties;

namespace GDMC
{
    public enum EnumType
    {
        Announce = 1,
        Read,
        Response,
        ResponseOK,
        ResponseError,
        Write,
        Command
    }
}

/*
 * Declares an empty DeviceInfo class in PritaRel.Basic with no members.
 */
namespace PritaRel.Basic
{
    public class DeviceInfo
    {
    }
}

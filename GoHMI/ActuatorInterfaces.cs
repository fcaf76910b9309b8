/*
 * Declares two plain value structs that hold 16-bit coordinates: an x/z pair and an x/y/z triple.
 */
using GoHMI;

namespace GoHMI
{
    public struct GoPoints2
    {
        public short x;
        public short z;
    }
    public struct GoPoints3
    {
        public short x;
        public short y;
        public short z;
    }
}

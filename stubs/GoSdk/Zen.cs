// Stand-in for the base library of the sensor's SDK: only what the sensor code calls.
using System;

namespace Lmi3d.Zen
{
    public class KObject { }

    public class KException : Exception
    {
        public KException(string message) : base(message) { }
    }

    public static class KApiLib
    {
        public static void Construct() { }
    }

    public enum KStatus { Error = 0, Ok = 1 }

    public struct KVersion
    {
        public int Major, Minor, Release, Build;
        public override string ToString() { return Major + "." + Minor + "." + Release + "." + Build; }
    }

    public struct KPoint3d64f
    {
        public double X, Y, Z;
        public KPoint3d64f(double x, double y, double z) { X = x; Y = y; Z = z; }
    }
}

/*
 * Holds one circle record from a frame as plain mutable values: an unsigned 16-bit ID, a radius,
 * and two X/Y/Z triples named center and normal. An instance can be built empty, from individual
 * values, or as a copy of another instance. AssignFrom later overwrites an existing instance the
 * same way the copy constructor fills a new one. Every stored value is a value type, so a copy
 * shares nothing with its source. Clear resets everything to zero, and Dispose only sets an
 * internal flag.
 */
using System;


namespace GoHMI.MyFrameData
{
    public class FrameCircleFeatureData
    {
        /// <summary>
        /// Set by Dispose(bool) and read only there, so that a second call returns early. No other
        /// member checks it, so the properties keep working after disposal.
        /// </summary>
        private bool Disposed;
        private ushort _ID;
        private double _radius;
        private double _centerX;
        private double _centerY;
        private double _centerZ;
        private double _normalX;
        private double _normalY;
        private double _normalZ;
        public ushort ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public double Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }
        public double CenterX
        {
            get { return _centerX; }
            set { _centerX = value; }
        }
        public double CenterY
        {
            get { return _centerY; }
            set { _centerY = value; }
        }
        public double CenterZ
        {
            get { return _centerZ; }
            set { _centerZ = value; }
        }
        public double NormalX
        {
            get { return _normalX; }
            set { _normalX = value; }
        }
        public double NormalY
        {
            get { return _normalY; }
            set { _normalY = value; }
        }
        public double NormalZ
        {
            get { return _normalZ; }
            set { _normalZ = value; }
        }

        /// <summary>
        /// Clear sets every field to 0, so a new instance has ID 0 and all-zero coordinates.
        /// Disposed is set separately because Clear does not touch it.
        /// </summary>
        public FrameCircleFeatureData()
        {
            Disposed = false;
            Clear();
        }
        
        public FrameCircleFeatureData(ushort id, double radius, double centerX, double centerY, double centerZ, double normalX, double normalY, double normalZ)
        {
            Disposed = false;
            _ID = id;
            _radius = radius;
            _centerX = centerX;
            _centerY = centerY;
            _centerZ = centerZ;
            _normalX = normalX;
            _normalY = normalY;
            _normalZ = normalZ;
        }

        /// <summary>
        /// Copies field by field. Source must not be null, because reading its fields would then
        /// throw a NullReferenceException. The new object starts undisposed even if the source was
        /// disposed.
        /// </summary>
        public FrameCircleFeatureData(FrameCircleFeatureData source)
        {
            Disposed = false;
            _ID = source._ID;
            _radius = source._radius;
            _centerX = source._centerX;
            _centerY = source._centerY;
            _centerZ = source._centerZ;
            _normalX = source._normalX;
            _normalY = source._normalY;
            _normalZ = source._normalZ;
        }


        /// <summary>
        /// Runs the cleanup once, then tells the GC to skip the finalizer, which would otherwise
        /// call Dispose(false) later.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            Disposed = true;
        }

        ~FrameCircleFeatureData()
        {
            Dispose(false);
        }

        /// <summary>
        /// Resets the ID and all seven doubles to zero. The Disposed flag is left as it is, so a
        /// disposed object that is cleared stays disposed.
        /// </summary>
        public void Clear()
        {
            _ID = 0;
            _radius = 0.0;
            _centerX = 0.0;
            _centerY = 0.0;
            _centerZ = 0.0;
            _normalX = 0.0;
            _normalY = 0.0;
            _normalZ = 0.0;
        }

        /// <summary>
        /// Overwrites all eight data fields from source, which must be non-null. This object's own
        /// Disposed state is kept.
        /// </summary>
        public void AssignFrom(FrameCircleFeatureData source)
        {
            _ID = source._ID;
            _radius = source._radius;
            _centerX = source._centerX;
            _centerY = source._centerY;
            _centerZ = source._centerZ;
            _normalX = source._normalX;
            _normalY = source._normalY;
            _normalZ = source._normalZ;
        }
    }
}

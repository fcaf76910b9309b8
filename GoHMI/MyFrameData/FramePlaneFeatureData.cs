/*
 * Stores a plane record: an unsigned 16-bit ID, a distance and a normal X/Y/Z, all kept exactly as
 * supplied. Construction, copying, AssignFrom and Clear move these five fields as a unit, and
 * Dispose only marks the object. The static GC import allows the unqualified SuppressFinalize
 * call.
 */
using System;
using static System.GC;

namespace GoHMI.MyFrameData
{
    public class FramePlaneFeatureData
    {
        private bool Disposed;
        private ushort _ID;
        /// <summary>
        /// Stored independently of the normal; no member relates its sign or scale to the normal's
        /// length.
        /// </summary>
        private double _distance;
        private double _normalX;
        private double _normalY;
        private double _normalZ;

        public ushort ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }
        public double Distance
        {
            get
            {
                return _distance;
            }
            set
            {
                _distance = value;
            }
        }
        public double NormalX
        {
            get
            {
                return _normalX;
            }
            set
            {
                _normalX = value;
            }
        }
        public double NormalY
        {
            get
            {
                return _normalY;
            }
            set
            {
                _normalY = value;
            }
        }
        public double NormalZ
        {
            get
            {
                return _normalZ;
            }
            set
            {
                _normalZ = value;
            }
        }


        /// <summary>
        /// Clear starts the object at ID 0 with the distance and normal all zero.
        /// </summary>
        public FramePlaneFeatureData()
        {
            Disposed = false;
            Clear();
        }

        public FramePlaneFeatureData(ushort id, double distance, double normalX, double normalY, double normalZ)
        {
            Disposed = false;
            _ID = id;
            _distance = distance;
            _normalX = normalX;
            _normalY = normalY;
            _normalZ = normalZ;
        }


        /// <summary>
        /// Copies five fields from source, which must not be null. Disposed is reset to false
        /// whatever the source's state.
        /// </summary>
        public FramePlaneFeatureData(FramePlaneFeatureData source)
        {
            Disposed = false;
            _ID = source._ID;
            _distance = source._distance;
            _normalX = source._normalX;
            _normalY = source._normalY;
            _normalZ = source._normalZ;
        }


        public void Dispose()
        {
            Dispose(true);
            SuppressFinalize(this);
        }

        /// <summary>
        /// The Disposed guard makes repeated calls no-ops. The finalizer reaches this method with
        /// disposing set to false, which changes nothing here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            Disposed = true;
        }
        ~FramePlaneFeatureData()
        {
            Dispose(false);
        }

        public void Clear()
        {
            _ID = 0;
            _distance = 0.0;
            _normalX = 0.0;
            _normalY = 0.0;
            _normalZ = 0.0;
        }

        /// <summary>
        /// Overwrites all five data fields from source and keeps this object's own Disposed state.
        /// </summary>
        public void AssignFrom(FramePlaneFeatureData source)
        {
            _ID = source._ID;
            _distance = source._distance;
            _normalX = source._normalX;
            _normalY = source._normalY;
            _normalZ = source._normalZ;
        }
    }
}

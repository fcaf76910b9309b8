/*
 * Stores a line record from a frame: an unsigned 16-bit ID, a point X/Y/Z and a direction X/Y/Z,
 * all kept exactly as given with no normalization or validation. The static import of System.GC
 * lets Dispose call SuppressFinalize without qualification. An instance is filled by one of three
 * constructors, overwritten as a whole by AssignFrom, or zeroed by Clear. The parameterless
 * constructor relies on Clear for its starting state.
 */
using System;
using static System.GC;

namespace GoHMI.MyFrameData
{
    public class FrameLineFeatureData
    {
        private bool Disposed;
        private ushort _ID;
        private double _pointX;
        private double _pointY;
        private double _pointZ;
        private double _directionX;
        private double _directionY;
        /// <summary>
        /// Direction values are stored exactly as passed and are never rescaled to unit length, so
        /// a zero vector, which is the state after Clear, is kept as is.
        /// </summary>
        private double _directionZ;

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
        public double PointX
        {
            get
            {
                return _pointX;
            }
            set
            {
                _pointX = value;
            }
        }
        public double PointY
        {
            get
            {
                return _pointY;
            }
            set
            {
                _pointY = value;
            }
        }
        public double PointZ
        {
            get
            {
                return _pointZ;
            }
            set
            {
                _pointZ = value;
            }
        }
        public double DirectionX
        {
            get
            {
                return _directionX;
            }
            set
            {
                _directionX = value;
            }
        }
        public double DirectionY
        {
            get
            {
                return _directionY;
            }
            set
            {
                _directionY = value;
            }
        }
        public double DirectionZ
        {
            get
            {
                return _directionZ;
            }
            set
            {
                _directionZ = value;
            }
        }

        /// <summary>
        /// Clear starts all seven data fields at 0. Disposed is set first because Clear does not
        /// reset it.
        /// </summary>
        public FrameLineFeatureData()
        {
            Disposed = false;
            Clear();
        }

        /// <summary>
        /// Each argument goes into its matching field with no checks. For example, (5, 1, 2, 3, 0,
        /// 0, 1) gives ID 5, point (1, 2, 3) and direction (0, 0, 1).
        /// </summary>
        public FrameLineFeatureData(ushort id, double pointX, double pointY, double pointZ, double directionX, double directionY, double directionZ)
        {
            Disposed = false;
            _ID = id;
            _pointX = pointX;
            _pointY = pointY;
            _pointZ = pointZ;
            _directionX = directionX;
            _directionY = directionY;
            _directionZ = directionZ;
        }

        public FrameLineFeatureData(FrameLineFeatureData source)
        {
            Disposed = false;
            _ID = source._ID;
            _pointX = source._pointX;
            _pointY = source._pointY;
            _pointZ = source._pointZ;
            _directionX = source._directionX;
            _directionY = source._directionY;
            _directionZ = source._directionZ;
        }


        /// <summary>
        /// Public entry for cleanup. Dispose(true) marks the object, then SuppressFinalize removes
        /// it from finalization so the destructor below never runs for it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            SuppressFinalize(this);
        }

        /// <summary>
        /// Idempotent: the first call sets Disposed and later calls return at once. The disposing
        /// argument is never read, so the explicit path and the finalizer path behave the same.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            Disposed = true;
        }
        ~FrameLineFeatureData()
        {
            Dispose(false);
        }

        public void Clear()
        {
            _ID = 0;
            _pointX = 0.0;
            _pointY = 0.0;
            _pointZ = 0.0;
            _directionX = 0.0;
            _directionY = 0.0;
            _directionZ = 0.0;
        }

        /// <summary>
        /// Overwrites every data field from source, which must be non-null, and keeps this object's
        /// own Disposed flag.
        /// </summary>
        public void AssignFrom(FrameLineFeatureData source)
        {
            _ID = source._ID;
            _pointX = source._pointX;
            _pointY = source._pointY;
            _pointZ = source._pointZ;
            _directionX = source._directionX;
            _directionY = source._directionY;
            _directionZ = source._directionZ;
        }
    }
}

/*
 * Holds one point record: an unsigned 16-bit ID plus X, Y and Z coordinates. An instance starts
 * zeroed through Clear, from explicit values, or as a field copy of another instance, and
 * AssignFrom overwrites an existing one the same way. Dispose flags the object once and suppresses
 * finalization.
 */
using System;
using static System.GC;

namespace GoHMI.MyFrameData
{
    public class FramePointFeatureData
    {
        private bool Disposed;
        private ushort _ID;
        private double _pointX;
        private double _pointY;
        private double _pointZ;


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


        /// <summary>
        /// Disposed is set before Clear because Clear resets only the ID and coordinates.
        /// </summary>
        public FramePointFeatureData()
        {
            Disposed = false;
            Clear();
        }

        /// <summary>
        /// Example: (7, 1.5, -2.0, 0.0) gives ID 7 at point (1.5, -2.0, 0.0). No range checks apply
        /// to any argument.
        /// </summary>
        public FramePointFeatureData(ushort id, double pointX, double pointY, double pointZ)
        {
            Disposed = false;
            _ID = id;
            _pointX = pointX;
            _pointY = pointY;
            _pointZ = pointZ;
        }


        public FramePointFeatureData(FramePointFeatureData source)
        {
            Disposed = false;
            _ID = source._ID;
            _pointX = source._pointX;
            _pointY = source._pointY;
            _pointZ = source._pointZ;
        }


        /// <summary>
        /// After this call the destructor no longer runs. Calling it a second time does nothing,
        /// because Dispose(bool) returns early.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            Disposed = true;
        }
        ~FramePointFeatureData()
        {
            Dispose(false);
        }

        public void Clear()
        {
            _ID = 0;
            _pointX = 0.0;
            _pointY = 0.0;
            _pointZ = 0.0;
        }

        /// <summary>
        /// Copies the fields from a non-null source. Copying an instance onto itself leaves it
        /// unchanged.
        /// </summary>
        public void AssignFrom(FramePointFeatureData source)
        {
            _ID = source._ID;
            _pointX = source._pointX;
            _pointY = source._pointY;
            _pointZ = source._pointZ;
    
        }
    }
}

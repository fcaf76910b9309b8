/*
 * Holds a grid of surface samples stored as three parallel short arrays (X, Y, Z), together with
 * grid sizes, per-axis scaling and offset, and two integer identifiers. The value constructor, the
 * copy constructor and AssignFrom each copy samples into newly allocated arrays. They do so only
 * when all three inputs are non-null, equal in length, and exactly XSize*YSize long. Otherwise the
 * arrays stay null while the scalar fields are still taken. Clear and Dispose both drop the
 * arrays, and GetDataX/Y/Z return the stored arrays themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GoHMI.MyFrameData
{
    public class FrameNonUniformSurfaceData
    {
        private bool Disposed;
        private int _dataSource;
        private int _toolDataID;
        private uint _xSize;
        private uint _ySize;
        private double _xScaling;
        private double _yScaling;
        private double _zScaling;
        private double _xOffset;
        private double _yOffset;
        private double _zOffset;
        /// <summary>
        /// These three arrays are either all null or all allocated together with the same length,
        /// because every member that writes them sets all three as a group.
        /// </summary>
        private short[] _dataX;
        private short[] _dataY;
        private short[] _dataZ;

        public int DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
        public int ToolDataID
        {
            get { return _toolDataID; }
            set { _toolDataID = value; }
        }
        public uint XSize
        {
            get { return _xSize; }
            set { _xSize = value; }
        }
        public uint YSize
        {
            get { return _ySize; }
            set { _ySize = value; }
        }
        public double XScaling
        {
            get { return _xScaling; }
            set { _xScaling = value; }
        }
        public double YScaling
        {
            get { return _yScaling; }
            set { _yScaling = value; }
        }
        public double ZScaling
        {
            get { return _zScaling; }
            set { _zScaling = value; }
        }
        public double XOffset
        {
            get { return _xOffset; }
            set { _xOffset = value; }
        }
        public double YOffset
        {
            get { return _yOffset; }
            set { _yOffset = value; }
        }
        public double ZOffset
        {
            get { return _zOffset; }
            set { _zOffset = value; }
        }
        /// <summary>
        /// After Clear, DataSource and ToolDataID are -1 and the arrays are null, so a new instance
        /// has no samples.
        /// </summary>
        public FrameNonUniformSurfaceData()
        {
            Disposed = false;
            _dataX = null;
            _dataY = null;
            _dataZ = null;
            Clear();
        }

        public FrameNonUniformSurfaceData(int dataSource, int toolDataID, uint xSize, uint ySize, double xScaling, double yScaling, double zScaling, double xOffset, double yOffset, double zOffset, short[] dataX, short[] dataY, short[] dataZ)
        {
            Disposed = false;
            _dataX = null;
            _dataY = null;
            _dataZ = null;
            _dataSource = dataSource;
            _toolDataID = toolDataID;
            _xSize = xSize;
            _ySize = ySize;
            _xScaling = xScaling;
            _yScaling = yScaling;
            _zScaling = zScaling;
            _xOffset = xOffset;
            _yOffset = yOffset;
            _zOffset = zOffset;
            // Worked example: xSize 4 and ySize 3 need 12 entries in each array. If any array is
            // null or has, say, 10 entries, the block is skipped, and the object keeps sizes 4x3
            // with no sample data. Count() gives each array's element count as an int, and it is
            // compared with the uint product after both are widened to long.
            if (dataX != null && 
                dataY != null &&
                dataZ != null &&
                dataX.Count() == dataY.Count() &&
                dataX.Count() == dataZ.Count() &&
                dataX.Count() == xSize * ySize)
            {
                // Fresh arrays are allocated so that later changes to the caller's arrays do not
                // reach this object.
                _dataX = new short[dataX.Count()];
                _dataY = new short[dataX.Count()];
                _dataZ = new short[dataX.Count()];
                dataX.CopyTo(_dataX, 0);
                dataY.CopyTo(_dataY, 0);
                dataZ.CopyTo(_dataZ, 0);
            }
        }

        public FrameNonUniformSurfaceData(FrameNonUniformSurfaceData source)
        {
            Disposed = false;
            _dataX = null;
            _dataY = null;
            _dataZ = null;
            _dataSource = source._dataSource;
            _toolDataID = source._toolDataID;
            _xSize = source._xSize;
            _ySize = source._ySize;
            _xScaling = source._xScaling;
            _yScaling = source._yScaling;
            _zScaling = source._zScaling;
            _xOffset = source._xOffset;
            _yOffset = source._yOffset;
            _zOffset = source._zOffset;
            // Applies the same check to source's current fields. If source's XSize or YSize was
            // changed through the setters after its arrays were stored, the check fails and the
            // copy is made without arrays.
            if (source._dataX != null && 
                source._dataY != null &&
                source._dataZ != null &&
                source._dataX.Count() == source._dataY.Count() &&
                source._dataX.Count() == source._dataZ.Count() &&
                source._dataX.Count() == source._xSize * source._ySize)
            {
                _dataX = new short[source._dataX.Count()];
                _dataY = new short[source._dataX.Count()];
                _dataZ = new short[source._dataX.Count()];
                source._dataX.CopyTo(_dataX, 0);
                source._dataY.CopyTo(_dataY, 0);
                source._dataZ.CopyTo(_dataZ, 0);
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the array references so they can be collected even while this object stays
        /// reachable. After this, GetDataX/Y/Z return null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            _dataX = null;
            _dataY = null;
            _dataZ = null;
            Disposed = true;
        }

        ~FrameNonUniformSurfaceData()
        {
            Dispose(false);
        }

        public void Clear()
        {
            _dataSource = -1;
            _toolDataID = -1;
            _xSize = 0;
            _ySize = 0;
            _xScaling = 0.0;
            _yScaling = 0.0;
            _zScaling = 0.0;
            _xOffset = 0.0;
            _yOffset = 0.0;
            _zOffset = 0.0;
            _dataX = null;
            _dataY = null;
            _dataZ = null;
        }

        /// <summary>
        /// Drops this object's arrays first. If source then fails the length check, the result has
        /// source's sizes and scaling but no samples, rather than samples left over from before.
        /// </summary>
        public void AssignFrom(FrameNonUniformSurfaceData source)
        {
            _dataX = null;
            _dataY = null;
            _dataZ = null;
            _dataSource = source._dataSource;
            _toolDataID = source._toolDataID;
            _xSize = source._xSize;
            _ySize = source._ySize;
            _xScaling = source._xScaling;
            _yScaling = source._yScaling;
            _zScaling = source._zScaling;
            _xOffset = source._xOffset;
            _yOffset = source._yOffset;
            _zOffset = source._zOffset;
            if (source._dataX != null &&
                source._dataY != null &&
                source._dataZ != null &&
                source._dataX.Count() == source._dataY.Count() &&
                source._dataX.Count() == source._dataZ.Count() &&
                source._dataX.Count() == source._xSize * source._ySize)
            {
                _dataX = new short[source._dataX.Count()];
                _dataY = new short[source._dataX.Count()];
                _dataZ = new short[source._dataX.Count()];
                source._dataX.CopyTo(_dataX, 0);
                source._dataY.CopyTo(_dataY, 0);
                source._dataZ.CopyTo(_dataZ, 0);
            }
        }

        /// <summary>
        /// Returns the stored array, not a copy, so writes through it change this object. The
        /// result is null when no valid data was stored.
        /// </summary>
        public short[] GetDataX()
        {
            return _dataX;
        }

        public short[] GetDataY()
        {
            return _dataY;
        }

        public short[] GetDataZ()
        {
            return _dataZ;
        }

    }
}

/*
 * Holds a grid of short samples in one array, plus sizes, X/Y/Z scaling and offsets, a data source
 * number and a tool data ID. The sample array is accepted only when it is non-null and exactly
 * XSize*YSize long, and every path that accepts it copies the samples into a new array. Otherwise
 * the scalar fields are kept and the array is null. Clear sets both identifiers to -1 and drops
 * the array, Dispose drops it too, and GetData exposes the stored array directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace GoHMI.MyFrameData
{
    public class FrameUniformSurfaceData
    {
        private bool Disposed;
        /// <summary>
        /// Clear sets this to -1, so -1 marks an instance that has not been given a data source.
        /// </summary>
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
        /// Either null or exactly XSize*YSize entries at the time it was stored. Later changes to
        /// XSize or YSize do not touch it.
        /// </summary>
        private short[] _data;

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
        /// Clear does the real initialization. The result has DataSource and ToolDataID at -1, zero
        /// sizes, scaling and offsets, and no samples.
        /// </summary>
        public FrameUniformSurfaceData()
        {
            Disposed = false;
            _data = null;
            Clear();
        }

        public FrameUniformSurfaceData(int dataSource, int toolDataID, uint xSize, uint ySize, double xScaling, double yScaling, double zScaling, double xOffset, double yOffset, double zOffset, short[] data)
        {
            Disposed = false;
            _data = null;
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
            // Example: xSize 100 and ySize 50 need 5000 shorts. A null array, or one with 4999
            // entries, leaves _data null but keeps the 100x50 size, so callers must check GetData
            // for null. The int count and the uint product are compared as long values.
            if (data != null && data.Count() == xSize * ySize)
            {
                // Allocates a new array, so the caller can reuse or change its own buffer without
                // affecting this object.
                _data = new short[data.Count()];
                data.CopyTo(_data, 0);
            }
        }

        public FrameUniformSurfaceData(FrameUniformSurfaceData source)
        {
            Disposed = false;
            _data = null; 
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
            // Applies the same length rule using source's current sizes. If source holds no valid
            // data, the copy has none either.
            if (source._data != null && source._data.Count() == source._xSize * source._ySize)
            {
                _data = new short[source._data.Count()];
                source._data.CopyTo(_data, 0);
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The first call releases the array and sets the flag, and later calls return immediately.
        /// The disposing argument is not consulted.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            _data = null;
            Disposed = true;
        }

        ~FrameUniformSurfaceData()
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
            _data = null;
        }

        /// <summary>
        /// Discards this object's data first, so a source that fails the check leaves null rather
        /// than the old samples. The check uses the sizes just copied from source.
        /// </summary>
        public void AssignFrom(FrameUniformSurfaceData source)
        {
            _data = null;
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
            if (source._data != null && source._data.Count() == _xSize * _ySize)
            {
                _data = new short[source._data.Count()];
                source._data.CopyTo(_data, 0);
            }
        }
        /// <summary>
        /// Returns the stored array without copying. It is null after Clear, after Dispose, or
        /// after a failed length check.
        /// </summary>
        public short[] GetData()
        {
            return _data;
        }

    }
}

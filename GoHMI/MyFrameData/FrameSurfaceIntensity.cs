/*
 * Holds a grid of 8-bit samples with its sizes, X/Y scaling and offset, and a data source number.
 * The byte array is copied in only when it is non-null and has exactly XSize*YSize entries.
 * Otherwise the sizes and scaling are still recorded and the array stays null. The copy
 * constructor and AssignFrom reapply that length check on fresh copies, Clear and Dispose drop the
 * array, and GetData returns the stored array itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace GoHMI.MyFrameData
{
    public class FrameSurfaceIntensity
    {
        private bool Disposed;
        private int _dataSource;
        private uint _xSize;
        private uint _ySize;
        private double _xScaling;
        private double _yScaling;
        private double _xOffset;
        private double _yOffset;
        /// <summary>
        /// Either null or exactly XSize*YSize bytes long at the moment it was stored. Setting XSize
        /// or YSize later does not resize it.
        /// </summary>
        private byte[] _data;

      

        public int DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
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
     
        public FrameSurfaceIntensity()
        {
            Disposed = false;
            _data = null;
            Clear();
        }

        /// <summary>
        /// Example: xSize 640 and ySize 2 need a 1280-byte array. A 1279-byte array leaves the data
        /// null, while XSize and YSize stay 640 and 2.
        /// </summary>
        public FrameSurfaceIntensity(int dataSource, uint xSize, uint ySize, double xScaling, double yScaling, double zScaling, double xOffset, double yOffset, double zOffset, byte[] data)
        {
            Disposed = false;
            _data = null;
            _dataSource = dataSource;
            _xSize = xSize;
            _ySize = ySize;
            _xScaling = xScaling;
            _yScaling = yScaling;
            _xOffset = xOffset;
            _yOffset = yOffset;
            // Count() gives the array length as an int, which is compared with the uint product
            // after both are widened to long.
            if (data != null && data.Count() == xSize * ySize)
            {
                _data = new byte[data.Count()];
                data.CopyTo(_data, 0);
            }
        }

        public FrameSurfaceIntensity(FrameSurfaceIntensity source)
        {
            Disposed = false;
            _data = null;
            _dataSource = source._dataSource;
            _xSize = source._xSize;
            _ySize = source._ySize;
            _xScaling = source._xScaling;
            _yScaling = source._yScaling;
            _xOffset = source._xOffset;
            _yOffset = source._yOffset;
            // Checks source's array against source's current sizes. If those sizes were edited
            // after the data was stored, the copy is made without data.
            if (source._data != null && source._data.Count() == source._xSize * source._ySize)
            {
                _data = new byte[source._data.Count()];
                source._data.CopyTo(_data, 0);
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Drops the byte array reference, so GetData returns null afterwards. Later calls return
        /// early.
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

        ~FrameSurfaceIntensity()
        {
            Dispose(false);
        }

        public void Clear()
        {
            _dataSource = -1;
            _xSize = 0;
            _ySize = 0;
            _xScaling = 0.0;
            _yScaling = 0.0;       
            _xOffset = 0.0;
            _yOffset = 0.0;
            _data = null;
        }

        public void AssignFrom(FrameSurfaceIntensity source)
        {
            // Clears the current array before copying, so a failed check leaves no leftover data.
            // The check uses this object's sizes, which have just been copied from source.
            _data = null;
            _dataSource = source._dataSource;
            _xSize = source._xSize;
            _ySize = source._ySize;
            _xScaling = source._xScaling;
            _yScaling = source._yScaling;       
            _xOffset = source._xOffset;
            _yOffset = source._yOffset;
            if (source._data != null && source._data.Count() == _xSize * _ySize)
            {
                _data = new byte[source._data.Count()];
                source._data.CopyTo(_data, 0);
            }
        }
        /// <summary>
        /// Returns the internal array without copying, so writes by the caller change this object's
        /// samples. The result is null if no valid data is stored.
        /// </summary>
        public byte[] GetData()
        {
            return _data;
        }

    }
}

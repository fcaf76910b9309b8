/*
 * Defines two profile record types. Each holds data source and tool IDs, a point count XSize, X
 * and Z scaling and offsets, and point data as short arrays: a single array in the uniform form
 * and paired X and Z arrays in the non-uniform form. Every constructor and AssignFrom copies
 * arrays into new ones and keeps them only when their lengths agree with XSize; otherwise the data
 * stays null while the other fields are still set. GetData, GetDataX and GetDataZ return the
 * stored arrays themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GoHMI.MyFrameData
{
	/// <summary>
	/// After a constructor or AssignFrom, _data is either null or has exactly XSize elements; the
	/// XSize setter can change the size later without touching the array.
	/// </summary>
	public class FrameUniformProfileData
	{
		private bool Disposed = false;
		private int _dataSource; 
		private int _toolDataID; 
		private uint _xSize; 
		private double _xScaling; 
		private double _zScaling; 
		private double _xOffset; 
		private double _zOffset;
		/// <summary>
		/// Null means no point data was accepted, either from a length mismatch or after Clear or
		/// Dispose.
		/// </summary>
		private short[] _data = null; 
		public int DataSource
		{
			get
			{
				return _dataSource;
			}
			set
			{
				_dataSource = value;
			}
		}
		public int ToolDataID
		{
			get
			{
				return _toolDataID;
			}
			set
			{
				_toolDataID = value;
			}
		}
		public uint XSize
		{
			get
			{
				return _xSize;
			}
			set
			{
				_xSize = value;
			}
		}
        public double XScaling
        {
            get
            {
                return _xScaling;
            }
            set
            {
                _xScaling = value;
            }
        }
        public double ZScaling
        {
            get
            {
                return _zScaling;
            }
            set
            {
                _zScaling = value;
            }
        }
        public double XOffset
        {
            get
            {
                return _xOffset;
            }
            set
            {
                _xOffset = value;
            }
        }
        public double ZOffset
        {
            get
            {
                return _zOffset;
            }
            set
            {
                _zOffset = value;
            }
        }
        /// <summary>
        /// Clear sets both IDs to -1, every size, scaling and offset to 0, and the array to null.
        /// </summary>
        public FrameUniformProfileData()
		{           
			Disposed = false; 
			_data = null;           
			Clear();
		}  
		/// <summary>
		/// The caller's array is copied, not kept, and only when it is non-null with exactly xSize
		/// elements. Example: xSize 4 with a 4-element array stores a new 4-element copy; with a
		/// 3-element array all other fields are still set, but GetData returns null.
		/// </summary>
		public FrameUniformProfileData(int dataSource, int toolDataID, uint xSize, double xScaling, double zScaling, double xOffset, double zOffset, short[] data)
		{
			Disposed = false; 
			_data = null; 
			_dataSource = dataSource; 
			_toolDataID = toolDataID; 
			_xSize = xSize; 
			_xScaling = xScaling; 
			_zScaling = zScaling; 
			_xOffset = xOffset; 
			_zOffset = zOffset; 
			if ((data != null) && (data.Count() == xSize)) 
			{ 
				_data = new short[data.Count()]; 
				data.CopyTo(_data, 0); 
			}
		}
		/// <summary>
		/// Applies the same length rule as the main constructor, checked against source's XSize;
		/// source is read without a null check.
		/// </summary>
		public FrameUniformProfileData(FrameUniformProfileData source)	//Copy constructor 
		{
			Disposed = false; 
			_data = null; 
			_dataSource = source._dataSource; 
			_toolDataID = source._toolDataID; 
			_xSize = source._xSize; 
			_xScaling = source._xScaling; 
			_zScaling = source._zScaling; 
			_xOffset = source._xOffset; 
			_zOffset = source._zOffset; 
			if ((source._data != null) && (source._data.Count() == source._xSize)) 
			{ 
				_data = new short[source._data.Count()]; 
				source._data.CopyTo(_data, 0); 
			}
		}   
		~FrameUniformProfileData() //Destructor
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);

			GC.SuppressFinalize(this);           
		}		
		
		/// <summary>
		/// Only drops the array reference; Disposed then stays true, so later calls change nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing) 
		{            
			if (!Disposed) 
			{ 				
				_data = null; 				
			} 
			Disposed = true;        
		}

		public void Clear() 
		{ 			
			_dataSource = -1; 
			_toolDataID = -1; 
			_xSize = 0; 
			_xScaling = 0; 
			_zScaling = 0; 
			_xOffset = 0; 
			_zOffset = 0; 
			_data = null; 
		}

		/// <summary>
		/// Resets _data first, so a mismatched source leaves this object with no data rather than
		/// its old array. The length check reads _xSize after it has been copied, so it compares
		/// against source's XSize.
		/// </summary>
		public void AssignFrom(FrameUniformProfileData source) 
		{ 
			_data = null; 
			_dataSource = source._dataSource; 
			_toolDataID = source._toolDataID; 
			_xSize = source._xSize; 
			_xScaling = source._xScaling; 
			_zScaling = source._zScaling; 
			_xOffset = source._xOffset; 
			_zOffset = source._zOffset; 
			if ((source._data != null) && (source._data.Count() == _xSize)) 
			{ 
				_data = new short[source._data.Count()];
				source._data.CopyTo(_data, 0); 
			}
		}

		/// <summary>
		/// Returns the stored array, not a copy, so writes into it change this record; the result
		/// is null when no data was accepted.
		/// </summary>
		public short[] GetData()
		{ 			
			return _data; 
		}
    }

    /// <summary>
    /// Holds the X and Z arrays as a pair: after a constructor or AssignFrom, both are null or both
    /// have XSize elements, because they are only set together under one length check.
    /// </summary>
    public class FrameNonUniformProfileData
    {
        private bool Disposed = false;
        private int _dataSource;
        private int _toolDataID;
        private uint _xSize;
        private double _xScaling;
        private double _zScaling;
        private double _xOffset;
        private double _zOffset;
        private short[] _dataX = null;
        private short[] _dataZ = null;
        public int DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                _dataSource = value;
            }
        }
        public int ToolDataID
        {
            get
            {
                return _toolDataID;
            }
            set
            {
                _toolDataID = value;
            }
        }
        public uint XSize
        {
            get
            {
                return _xSize;
            }
            set
            {
                _xSize = value;
            }
        }
        public double XScaling
        {
            get
            {
                return _xScaling;
            }
            set
            {
                _xScaling = value;
            }
        }
        public double ZScaling
        {
            get
            {
                return _zScaling;
            }
            set
            {
                _zScaling = value;
            }
        }
        public double XOffset
        {
            get
            {
                return _xOffset;
            }
            set
            {
                _xOffset = value;
            }
        }
        public double ZOffset
        {
            get
            {
                return _zOffset;
            }
            set
            {
                _zOffset = value;
            }
        }
        public FrameNonUniformProfileData()
        {
            Disposed = false;
            _dataX = null;
            _dataZ = null;
            Clear();
        }
        public FrameNonUniformProfileData(int dataSource, int toolDataID, uint xSize, double xScaling, double zScaling, double xOffset, double zOffset, short[] dataX, short[] dataZ)
        {
            Disposed = false;
            _dataX = null;
            _dataZ = null;
            _dataSource = dataSource;
            _toolDataID = toolDataID;
            _xSize = xSize;
            _xScaling = xScaling;
            _zScaling = zScaling;
            _xOffset = xOffset;
            _zOffset = zOffset;
            // All four tests must pass: both arrays are present, the X length equals xSize, and
            // the Z length equals the X length. Example: xSize 3 with X and Z of 3 elements each
            // copies both; X of 3 and Z of 2 stores neither.
            if ((dataX != null) && (dataZ != null) && (dataX.Count() == xSize) && (dataX.Count() == dataZ.Count()))
            {
                _dataX = new short[dataX.Count()];
                _dataZ = new short[dataX.Count()];
                dataX.CopyTo(_dataX, 0);
                dataZ.CopyTo(_dataZ, 0);
            }
        }
        public FrameNonUniformProfileData(FrameNonUniformProfileData source)	//Copy constructor
        {
            Disposed = false;
            _dataX = null;
            _dataZ = null;
            _dataSource = source._dataSource;
            _toolDataID = source._toolDataID;
            _xSize = source._xSize;
            _xScaling = source._xScaling;
            _zScaling = source._zScaling;
            _xOffset = source._xOffset;
            _zOffset = source._zOffset;
            if ((source._dataX != null) && (source._dataZ != null) && (source._dataX.Count() == source._xSize) && (source._dataX.Count() == source._dataZ.Count()))
            {
                _dataX = new short[source._dataX.Count()];
                _dataZ = new short[source._dataX.Count()];
                source._dataX.CopyTo(_dataX, 0);
                source._dataZ.CopyTo(_dataZ, 0);
            }
        }   
        ~FrameNonUniformProfileData() //Destructor
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Drops both array references together, keeping the pair either both set or both null.
        /// </summary>
        protected virtual void Dispose(bool disposing) 
        {
            if (!Disposed) 
            {
                _dataX = null;
                _dataZ = null;
            }
            Disposed = true;
        }

        public void Clear()
        {
            _dataSource = -1;
            _toolDataID = -1;
            _xSize = 0;
            _xScaling = 0;
            _zScaling = 0;
            _xOffset = 0;
            _zOffset = 0;
            _dataX = null;
            _dataZ = null;
        }

        /// <summary>
        /// As in the uniform form, both arrays are cleared first and replaced only on a full length
        /// match against the newly copied _xSize.
        /// </summary>
        public void AssignFrom(FrameNonUniformProfileData source) 
        {
            _dataX = null;
            _dataZ = null;
            _dataSource = source._dataSource;
            _toolDataID = source._toolDataID;
            _xSize = source._xSize;
            _xScaling = source._xScaling;
            _zScaling = source._zScaling;
            _xOffset = source._xOffset;
            _zOffset = source._zOffset;
            if ((source._dataX != null) && (source._dataZ != null) && (source._dataX.Count() == _xSize) && (source._dataX.Count() == source._dataZ.Count()))
            {
                _dataX = new short[source._dataX.Count()];
                _dataZ = new short[source._dataX.Count()];
                source._dataX.CopyTo(_dataX, 0);
                source._dataZ.CopyTo(_dataZ, 0);
            }
        }
        
        /// <summary>
        /// GetDataX and GetDataZ return the stored arrays, not copies, and both are null when no
        /// data was accepted.
        /// </summary>
        public short[] GetDataX()
        {
            return _dataX;
        }
        
        public short[] GetDataZ()
        {
            return _dataZ;
        }
    }
}

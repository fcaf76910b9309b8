/*
 * Carries per-frame identification: a sensor ID, a frame index, two encoder tick counts and a
 * timestamp, all stored as integers. The constructors and AssignFrom copy these five values
 * directly, Clear zeroes them, and Dispose only records that it ran.
 */
using System;

namespace GoHMI.MyFrameData
{
    public class FrameStampData
    {
        private bool Disposed;
        private uint _sensorID;
        private ulong _frameIndex;              // Frame index.
        /// <summary>
        /// Signed, unlike the frame index and timestamp, so negative tick counts can be stored.
        /// </summary>
        private long _encoderTicks;             // Encoder ticks when frame taken
        private long _encoderAtZTicks;          // Encoder ticks at Z
        private ulong _timeStamp;               // Timestamp for this frame

        public uint SensorID
        {
            get { return _sensorID; }
            set { _sensorID = value; }
        }
        public ulong FrameIndex
        {
            get { return _frameIndex; }
            set { _frameIndex = value; }
        }

        public long EncoderTicks
        {
            get { return _encoderTicks; }
            set { _encoderTicks = value; }
        }

        public long EncoderAtZTicks
        {
            get { return _encoderAtZTicks; }
            set { _encoderAtZTicks = value; }
        }

        public ulong TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        /// <summary>
        /// Clear starts all five values at 0.
        /// </summary>
        public FrameStampData()
        {
            Disposed = false;
            Clear();
        }

        /// <summary>
        /// Stores the arguments unchanged. The frame index and timestamp are taken as given, with
        /// no ordering check against any other frame.
        /// </summary>
        public FrameStampData(uint sensorID, ulong frameIndex, long encoderTicks, long encoderAtZTicks, ulong timeStamp)
        {
            Disposed = false;
            _sensorID = sensorID;
            _frameIndex = frameIndex;
            _encoderTicks = encoderTicks;
            _encoderAtZTicks = encoderAtZTicks;
            _timeStamp = timeStamp;
        }

        public FrameStampData(FrameStampData source)
        {
            Disposed = false;
            _sensorID = source._sensorID;
            _frameIndex = source._frameIndex;
            _encoderTicks = source._encoderTicks;
            _encoderAtZTicks = source._encoderAtZTicks;
            _timeStamp = source._timeStamp;
        }


        /// <summary>
        /// Marks the object disposed and cancels finalization, so the destructor's Dispose(false)
        /// never runs after an explicit call.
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

        ~FrameStampData()
        {
            Dispose(false);
        }

        public void Clear()
        {
            _sensorID = 0;
            _frameIndex = 0;
            _encoderTicks = 0;
            _encoderAtZTicks = 0;
            _timeStamp = 0;
        }

        /// <summary>
        /// Clear runs first, but every field it zeroes is then overwritten from source, so the
        /// result equals source. Source must not be null.
        /// </summary>
        public void AssignFrom(FrameStampData source)
        {
            Clear();
            _sensorID = source._sensorID;
            _frameIndex = source._frameIndex;
            _encoderTicks = source._encoderTicks;
            _encoderAtZTicks = source._encoderAtZTicks;
            _timeStamp = source._timeStamp;
        }
    }
}

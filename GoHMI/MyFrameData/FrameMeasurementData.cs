/*
 * Holds a single measurement result: an unsigned 16-bit ID, a double value, a boolean decision and
 * an integer decision code. The constructors and AssignFrom copy these four fields directly. Clear
 * restores the defaults that the parameterless constructor also uses.
 */
using System;


namespace GoHMI.MyFrameData
{
    public class FrameMeasurementData
    {
        private bool Disposed;
        private ushort _ID;
        private double _value;
        private bool _decision;
        private int _decisionCode;

        public ushort ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }
        public bool Decision
        {
            get { return _decision; }
            set { _decision = value; }
        }
        public int DecisionCode
        {
            get { return _decisionCode; }
            set { _decisionCode = value; }
        }
        /// <summary>
        /// Takes its defaults from Clear, so a new instance has ID 0, Value 0.0 and Decision false.
        /// </summary>
        public FrameMeasurementData()
        {
            Disposed = false;
            Clear();
        }

        public FrameMeasurementData(ushort id, double value, bool decision, int decisionCode)
        {
            Disposed = false;
            _ID = id;
            _value = value;
            _decision = decision;
            _decisionCode = decisionCode;
        }

        public FrameMeasurementData(FrameMeasurementData source)
        {
            Disposed = false;
            _ID = source._ID;
            _value = source._value;
            _decision = source._decision;
            _decisionCode = source._decisionCode;
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sets Disposed once. Every field is a value type, so nothing else is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            Disposed = true;
        }

        ~FrameMeasurementData()
        {
            Dispose(false);
        }

        public void Clear()
        {
            _ID = 0;
            _value = 0.0;
            _decision = false;
            // The reset code is 1, not the numeric default of 0. Code that compares DecisionCode
            // with 0 to detect a fresh record will not match a cleared one.
            _decisionCode = 1;
        }

        public void AssignFrom(FrameMeasurementData source)
        {
            _ID = source._ID;
            _value = source._value;
            _decision = source._decision;
            _decisionCode = source._decisionCode;
        }
    }
}

/*
 * Holds everything one sensor frame carries: a stamp plus ten lists of measurement, feature,
 * surface, intensity and profile records. It copies records in and out so that stored items are
 * not shared with callers. Attach methods append a new copy of the given record, Get methods
 * return a fresh copy or null for a bad index, and Set methods overwrite a stored record in place
 * through its AssignFrom. AssignFrom replaces the whole frame with copies of another frame, while
 * AttachFrameData appends another frame's records only when both stamps have the same frame index.
 * Clear empties the lists and resets the stamp but keeps the objects; Dispose drops them, and the
 * finalizer takes the same release path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GoHMI.MyFrameData
{
    /// <summary>
    /// Each list owns its elements: Attach, AssignFrom and AttachFrameData all store a new instance
    /// built by the element type's copy constructor, so a list element is never the object a caller
    /// passed in.
    /// </summary>
    public class FrameData
    {
        /// <summary>
        /// Becomes true after the first Dispose pass; it guards the release block so a later
        /// Dispose call or the finalizer does nothing more.
        /// </summary>
        private bool Disposed = false;
        /// <summary>
        /// Created once in the constructor and then updated in place by SetStamp and AssignFrom;
        /// its FrameIndex decides whether AttachFrameData accepts another frame.
        /// </summary>
        FrameStampData _stamp;
        /// <summary>
        /// These ten lists are created in the constructor and stay non-null until Dispose; a
        /// position in a list is the index the matching Get and Set methods take.
        /// </summary>
        List<FrameMeasurementData> _measurements;
        List<FrameCircleFeatureData> _circleFeatures;
        List<FrameLineFeatureData> _lineFeatures;
        List<FramePointFeatureData> _pointFeatures;
        List<FramePlaneFeatureData> _planeFeatures;
        List<FrameUniformSurfaceData> _uniformSurfaces;
        List<FrameNonUniformSurfaceData> _nonuniformSurfaces;
        List<FrameSurfaceIntensity> _surfaceIntensities;
        List<FrameUniformProfileData> _uniformProfiles;
        List<FrameNonUniformProfileData> _nonuniformProfiles;

        /// <summary>
        /// Returns the stored stamp itself, not a copy, so changes made through it alter this
        /// frame; GetStamp is the copying alternative.
        /// </summary>
        public FrameStampData Stamp
        {
            get
            {
                return _stamp;
            }
        }
        /// <summary>
        /// Each count reads the live list, so valid indexes for the matching Get and Set methods
        /// run from 0 to Count - 1; a count of 0 means every index is rejected.
        /// </summary>
        public int MeasurementCount
        {
            get
            {
                return _measurements.Count;
            }
        }
        public int CircleFeatureCount
        {
            get
            {
                return _circleFeatures.Count;
            }
        }
        public int LineFeatureCount
        {
            get
            {
                return _lineFeatures.Count;
            }
        }
        public int PointFeatureCount
        {
            get
            {
                return _pointFeatures.Count;
            }
        }
        public int PlaneFeatureCount
        {
            get
            {
                return _planeFeatures.Count;
            }
        }
        public int UniformSurfaceCount
        {
            get
            {
                return _uniformSurfaces.Count;
            }
        }
        public int NonUniformSurfaceCount
        {
            get
            {
                return _nonuniformSurfaces.Count;
            }
        }
        public int SurfaceIntensitiesCount
        {
            get
            {
                return _surfaceIntensities.Count;
            }
        }
        public int UniformProfileCount
        {
            get
            {
                return _uniformProfiles.Count;
            }
        }
        public int NonUniformProfileCount
        {
            get
            {
                return _nonuniformProfiles.Count;
            }
        }

        /// <summary>
        /// The lists must exist before Clear runs, because Clear walks each of them; they are still
        /// empty here, so in practice Clear only resets the new stamp through FrameStampData.Clear.
        /// </summary>
        public FrameData()
        {
            Disposed = false;
            _stamp = new FrameStampData();
            _measurements = new List<FrameMeasurementData>();
            _circleFeatures = new List<FrameCircleFeatureData>();
            _lineFeatures = new List<FrameLineFeatureData>();
            _pointFeatures = new List<FramePointFeatureData>();
            _planeFeatures = new List<FramePlaneFeatureData>();
            _uniformSurfaces = new List<FrameUniformSurfaceData>();
            _nonuniformSurfaces = new List<FrameNonUniformSurfaceData>();
            _surfaceIntensities = new List<FrameSurfaceIntensity>();
            _uniformProfiles = new List<FrameUniformProfileData>();
            _nonuniformProfiles = new List<FrameNonUniformProfileData>();
            Clear();
        }

        /// <summary>
        /// Runs only if Dispose() was never called, because Dispose() suppresses finalization; it
        /// takes the same release path with disposing set to false.
        /// </summary>
        ~FrameData() //Destructor
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);

            // Suppressing finalization after Dispose(true) keeps the finalizer from running the
            // release a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each list has its slots set to null and is emptied before its reference is dropped, and
        /// the null checks skip any list already released. Afterwards the stamp and all ten lists
        /// are null, and Disposed is set to true whether or not the block ran.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                _stamp = null;

                if (_measurements != null)
                {
                    for (int i = 0; i < _measurements.Count; i++)
                    {
                        _measurements[i] = null;
                    }
                    _measurements.Clear();
                }
                _measurements = null;

                if (_circleFeatures != null)
                {
                    for (int i = 0; i < _circleFeatures.Count; i++)
                    {
                        _circleFeatures[i] = null;
                    }
                    _circleFeatures.Clear();
                }
                _circleFeatures = null;

                if (_lineFeatures != null)
                {
                    for (int i = 0; i < _lineFeatures.Count; i++)
                    {
                        _lineFeatures[i] = null;
                    }
                    _lineFeatures.Clear();
                }
                _lineFeatures = null;

                if (_pointFeatures != null)
                {
                    for (int i = 0; i < _pointFeatures.Count; i++)
                    {
                        _pointFeatures[i] = null;
                    }
                    _pointFeatures.Clear();
                }
                _pointFeatures = null;

                if (_planeFeatures != null)
                {
                    for (int i = 0; i < _planeFeatures.Count; i++)
                    {
                        _planeFeatures[i] = null;
                    }
                    _planeFeatures.Clear();
                }
                _planeFeatures = null;

                if (_uniformSurfaces != null)
                {
                    for (int i = 0; i < _uniformSurfaces.Count; i++)
                    {
                        _uniformSurfaces[i] = null;
                    }
                    _uniformSurfaces.Clear();
                }
                _uniformSurfaces = null;

                if (_nonuniformSurfaces != null)
                {
                    for (int i = 0; i < _nonuniformSurfaces.Count; i++)
                    {
                        _nonuniformSurfaces[i] = null;
                    }
                    _nonuniformSurfaces.Clear();
                }
                _nonuniformSurfaces = null;

                if (_surfaceIntensities != null)
                {
                    for (int i = 0; i < _surfaceIntensities.Count; i++)
                    {
                        _surfaceIntensities[i] = null;
                    }
                    _surfaceIntensities.Clear();
                }
                _surfaceIntensities = null;

                if (_uniformProfiles != null)
                {
                    for (int i = 0; i < _uniformProfiles.Count; i++)
                    {
                        _uniformProfiles[i] = null;
                    }
                    _uniformProfiles.Clear();
                }
                _uniformProfiles = null;

                if (_nonuniformProfiles != null)
                {
                    for (int i = 0; i < _nonuniformProfiles.Count; i++)
                    {
                        _nonuniformProfiles[i] = null;
                    }
                    _nonuniformProfiles.Clear();
                }
                _nonuniformProfiles = null;
            }
            Disposed = true;
        }

        /// <summary>
        /// Resets the stamp through its own Clear and empties all ten lists, nulling each slot
        /// before List.Clear. Unlike Dispose, it keeps the list objects for reuse, and because it
        /// reads every list and the stamp, they must be non-null.
        /// </summary>
        public void Clear()
        {
            _stamp.Clear();

            for (int i = 0; i < _measurements.Count; i++)
            {
                _measurements[i] = null;
            }
            _measurements.Clear();

            for (int i = 0; i < _circleFeatures.Count; i++)
            {
                _circleFeatures[i] = null;
            }
            _circleFeatures.Clear();

            for (int i = 0; i < _lineFeatures.Count; i++)
            {
                _lineFeatures[i] = null;
            }
            _lineFeatures.Clear();

            for (int i = 0; i < _pointFeatures.Count; i++)
            {
                _pointFeatures[i] = null;
            }
            _pointFeatures.Clear();

            for (int i = 0; i < _planeFeatures.Count; i++)
            {
                _planeFeatures[i] = null;
            }
            _planeFeatures.Clear();

            for (int i = 0; i < _uniformSurfaces.Count; i++)
            {
                _uniformSurfaces[i] = null;
            }
            _uniformSurfaces.Clear();

            for (int i = 0; i < _nonuniformSurfaces.Count; i++)
            {
                _nonuniformSurfaces[i] = null;
            }
            _nonuniformSurfaces.Clear();

            for (int i = 0; i < _surfaceIntensities.Count; i++)
            {
                _surfaceIntensities[i] = null;
            }
            _surfaceIntensities.Clear();

            for (int i = 0; i < _uniformProfiles.Count; i++)
            {
                _uniformProfiles[i] = null;
            }
            _uniformProfiles.Clear();

            for (int i = 0; i < _nonuniformProfiles.Count; i++)
            {
                _nonuniformProfiles[i] = null;
            }
            _nonuniformProfiles.Clear();
        }

        /// <summary>
        /// Replaces this frame's content with copies of source. Clear runs first so nothing from
        /// the old frame remains; then the stamp is copied through AssignFrom and each list is
        /// refilled in source order with new instances. source is read without a null check.
        /// Example: a source with 2 measurements and 1 circle feature leaves this frame with
        /// exactly 2 and 1, whatever it held before.
        /// </summary>
        public void AssignFrom(FrameData source)
        {
            Clear();
            _stamp.AssignFrom(source._stamp);

            for (int i = 0; i < source._measurements.Count; i++)
            {
                _measurements.Add(new FrameMeasurementData(source._measurements[i]));
            }

            for (int i = 0; i < source._circleFeatures.Count; i++)
            {
                _circleFeatures.Add(new FrameCircleFeatureData(source._circleFeatures[i]));
            }

            for (int i = 0; i < source._lineFeatures.Count; i++)
            {
                _lineFeatures.Add(new FrameLineFeatureData(source._lineFeatures[i]));
            }

            for (int i = 0; i < source._pointFeatures.Count; i++)
            {
                _pointFeatures.Add(new FramePointFeatureData(source._pointFeatures[i]));
            }

            for (int i = 0; i < source._planeFeatures.Count; i++)
            {
                _planeFeatures.Add(new FramePlaneFeatureData(source._planeFeatures[i]));
            }

            for (int i = 0; i < source._uniformSurfaces.Count; i++)
            {
                _uniformSurfaces.Add(new FrameUniformSurfaceData(source._uniformSurfaces[i]));
            }

            for (int i = 0; i < source._nonuniformSurfaces.Count; i++)
            {
                _nonuniformSurfaces.Add(new FrameNonUniformSurfaceData(source._nonuniformSurfaces[i]));
            }

            for (int i = 0; i < source._surfaceIntensities.Count; i++)
            {
                _surfaceIntensities.Add(new FrameSurfaceIntensity(source._surfaceIntensities[i]));
            }

            for (int i = 0; i < source._uniformProfiles.Count; i++)
            {
                _uniformProfiles.Add(new FrameUniformProfileData(source._uniformProfiles[i]));
            }

            for (int i = 0; i < source._nonuniformProfiles.Count; i++)
            {
                _nonuniformProfiles.Add(new FrameNonUniformProfileData(source._nonuniformProfiles[i]));
            }
        }
        /// <summary>
        /// Merges a second frame into this one. Unlike AssignFrom, it neither clears anything nor
        /// touches the stamp; it appends copies after the existing entries. It returns false and
        /// changes nothing when source is null or the FrameIndex values differ. Example: this frame
        /// holds 3 measurements and a same-index source holds 2, so afterwards MeasurementCount is
        /// 5, with the source's two at indexes 3 and 4.
        /// </summary>
        public bool AttachFrameData(FrameData source)
        {
            if (source == null)
            {
                return false;
            }
            if (_stamp.FrameIndex != source._stamp.FrameIndex)
            {
                return false;
            }

            for (int i = 0; i < source._measurements.Count; i++)
            {
                _measurements.Add(new FrameMeasurementData(source._measurements[i]));
            }

            for (int i = 0; i < source._circleFeatures.Count; i++)
            {
                _circleFeatures.Add(new FrameCircleFeatureData(source._circleFeatures[i]));
            }

            for (int i = 0; i < source._lineFeatures.Count; i++)
            {
                _lineFeatures.Add(new FrameLineFeatureData(source._lineFeatures[i]));
            }

            for (int i = 0; i < source._pointFeatures.Count; i++)
            {
                _pointFeatures.Add(new FramePointFeatureData(source._pointFeatures[i]));
            }

            for (int i = 0; i < source._planeFeatures.Count; i++)
            {
                _planeFeatures.Add(new FramePlaneFeatureData(source._planeFeatures[i]));
            }

            for (int i = 0; i < source._uniformSurfaces.Count; i++)
            {
                _uniformSurfaces.Add(new FrameUniformSurfaceData(source._uniformSurfaces[i]));
            }

            for (int i = 0; i < source._nonuniformSurfaces.Count; i++)
            {
                _nonuniformSurfaces.Add(new FrameNonUniformSurfaceData(source._nonuniformSurfaces[i]));
            }

            for (int i = 0; i < source._surfaceIntensities.Count; i++)
            {
                _surfaceIntensities.Add(new FrameSurfaceIntensity(source._surfaceIntensities[i]));
            }

            for (int i = 0; i < source._uniformProfiles.Count; i++)
            {
                _uniformProfiles.Add(new FrameUniformProfileData(source._uniformProfiles[i]));
            }

            for (int i = 0; i < source._nonuniformProfiles.Count; i++)
            {
                _nonuniformProfiles.Add(new FrameNonUniformProfileData(source._nonuniformProfiles[i]));
            }

            return true;
        }
        /// <summary>
        /// Builds a new stamp from the five stored fields, so the caller can change the result
        /// without affecting this frame, unlike the Stamp property.
        /// </summary>
        public FrameStampData GetStamp()
        {
            return new FrameStampData(_stamp.SensorID, _stamp.FrameIndex, _stamp.EncoderTicks, _stamp.EncoderAtZTicks, _stamp.TimeStamp);
        }
        /// <summary>
        /// Copies into the existing stamp object rather than storing source, so the caller's object
        /// stays separate from the frame.
        /// </summary>
        public void SetStamp(FrameStampData source)
        {
            _stamp.AssignFrom(source);
        }

        /// <summary>
        /// Appends a copy, so later changes to source do not reach the stored record; passing the
        /// same object twice adds two independent entries.
        /// </summary>
        public void AttachMeasurement(FrameMeasurementData source)
        {
            _measurements.Add(new FrameMeasurementData(source));
        }

        /// <summary>
        /// Empties the list the same way Clear does for measurements, leaving the stamp and the
        /// other lists unchanged.
        /// </summary>
        public void RemoveAllMeasurements()
        {
            for (int i = 0; i < _measurements.Count; i++)
            {
                _measurements[i] = null;
            }
            _measurements.Clear();
        }
        /// <summary>
        /// Any out-of-range index, including every index when the list is empty, yields null rather
        /// than an exception. A valid index yields a new copy, so edits to it must go back through
        /// SetMeasurement.
        /// </summary>
        public FrameMeasurementData GetMeasurement(int index)
        {
            if ((index < 0) || (index >= _measurements.Count))
            {
                return null;
            }
            return new FrameMeasurementData(_measurements[index]);
        }

        /// <summary>
        /// Overwrites the stored record at index in place through its AssignFrom. It cannot grow
        /// the list, so an index equal to MeasurementCount returns false; AttachMeasurement is the
        /// way to add.
        /// </summary>
        public bool SetMeasurement(int index, FrameMeasurementData source)
        {
            if ((index < 0) || (index >= _measurements.Count))
            {
                return false;
            }
            _measurements[index].AssignFrom(source);
            return true;
        }
        /// <summary>
        /// The remaining record kinds follow the same pattern as measurements: Attach appends a
        /// copy, RemoveAll empties the list, Get returns a copy or null, and Set overwrites in
        /// place or returns false.
        /// </summary>
        public void AttachCircleFeature(FrameCircleFeatureData source)
        {
            _circleFeatures.Add(new FrameCircleFeatureData(source));
        }

        public void RemoveAllCircleFeatures()
        {
            for (int i = 0; i < _circleFeatures.Count; i++)
            {
                _circleFeatures[i] = null;
            }
            _circleFeatures.Clear();
        }
        /// <summary>
        /// Example: on an empty list, index 0 returns null because 0 &gt;= CircleFeatureCount.
        /// </summary>
        public FrameCircleFeatureData GetCircleFeature(int index)
        {
            if ((index < 0) || (index >= _circleFeatures.Count))
            {
                return null;
            }
            return new FrameCircleFeatureData(_circleFeatures[index]);
        }

        public bool SetCircleFeature(int index, FrameCircleFeatureData source)
        {
            if ((index < 0) || (index >= _circleFeatures.Count))
            {
                return false;
            }
            _circleFeatures[index].AssignFrom(source);
            return true;
        }
        public void AttachLineFeature(FrameLineFeatureData source)
        {
            _lineFeatures.Add(new FrameLineFeatureData(source));
        }

        public void RemoveAllLineFeatures()
        {
            for (int i = 0; i < _lineFeatures.Count; i++)
            {
                _lineFeatures[i] = null;
            }
            _lineFeatures.Clear();
        }
        public FrameLineFeatureData GetLineFeature(int index)
        {
            if ((index < 0) || (index >= _lineFeatures.Count))
            {
                return null;
            }
            return new FrameLineFeatureData(_lineFeatures[index]);
        }

        public bool SetLineFeature(int index, FrameLineFeatureData source)
        {
            if ((index < 0) || (index >= _lineFeatures.Count))
            {
                return false;
            }
            _lineFeatures[index].AssignFrom(source);
            return true;
        }
        public void AttachPointFeature(FramePointFeatureData source)
        {
            _pointFeatures.Add(new FramePointFeatureData(source));
        }

        public void RemoveAllPointFeatures()
        {
            for (int i = 0; i < _pointFeatures.Count; i++)
            {
                _pointFeatures[i] = null;
            }
            _pointFeatures.Clear();
        }
        public FramePointFeatureData GetPointFeature(int index)
        {
            if ((index < 0) || (index >= _pointFeatures.Count))
            {
                return null;
            }
            return new FramePointFeatureData(_pointFeatures[index]);
        }

        public bool SetPointFeature(int index, FramePointFeatureData source)
        {
            if ((index < 0) || (index >= _pointFeatures.Count))
            {
                return false;
            }
            _pointFeatures[index].AssignFrom(source);
            return true;
        }
        public void AttachPlaneFeature(FramePlaneFeatureData source)
        {
            _planeFeatures.Add(new FramePlaneFeatureData(source));
        }

        public void RemoveAllPlaneFeatures()
        {
            for (int i = 0; i < _planeFeatures.Count; i++)
            {
                _planeFeatures[i] = null;
            }
            _planeFeatures.Clear();
        }
        public FramePlaneFeatureData GetPlaneFeature(int index)
        {
            if ((index < 0) || (index >= _planeFeatures.Count))
            {
                return null;
            }
            return new FramePlaneFeatureData(_planeFeatures[index]);
        }

        public bool SetPlaneFeature(int index, FramePlaneFeatureData source)
        {
            if ((index < 0) || (index >= _planeFeatures.Count))
            {
                return false;
            }
            _planeFeatures[index].AssignFrom(source);
            return true;
        }
        /// <summary>
        /// As with every Attach here, the list keeps a new instance and the caller's object stays
        /// separate from it.
        /// </summary>
        public void AttachUniformSurface(FrameUniformSurfaceData source)
        {
            _uniformSurfaces.Add(new FrameUniformSurfaceData(source));
        }

        public void RemoveAllUniformSurfaces()
        {
            for (int i = 0; i < _uniformSurfaces.Count; i++)
            {
                _uniformSurfaces[i] = null;
            }
            _uniformSurfaces.Clear();
        }
        public FrameUniformSurfaceData GetUniformSurface(int index)
        {
            if ((index < 0) || (index >= _uniformSurfaces.Count))
            {
                return null;
            }
            return new FrameUniformSurfaceData(_uniformSurfaces[index]);
        }

        public bool SetUniformSurface(int index, FrameUniformSurfaceData source)
        {
            if ((index < 0) || (index >= _uniformSurfaces.Count))
            {
                return false;
            }
            _uniformSurfaces[index].AssignFrom(source);
            return true;
        }
        public void AttachNonUniformSurface(FrameNonUniformSurfaceData source)
        {
            _nonuniformSurfaces.Add(new FrameNonUniformSurfaceData(source));
        }

        public void RemoveAllNonUniformSurfaces()
        {
            for (int i = 0; i < _nonuniformSurfaces.Count; i++)
            {
                _nonuniformSurfaces[i] = null;
            }
            _nonuniformSurfaces.Clear();
        }
        public FrameNonUniformSurfaceData GetNonUniformSurface(int index)
        {
            if ((index < 0) || (index >= _nonuniformSurfaces.Count))
            {
                return null;
            }
            return new FrameNonUniformSurfaceData(_nonuniformSurfaces[index]);
        }

        public bool SetNonUniformSurface(int index, FrameNonUniformSurfaceData source)
        {
            if ((index < 0) || (index >= _nonuniformSurfaces.Count))
            {
                return false;
            }
            _nonuniformSurfaces[index].AssignFrom(source);
            return true;
        }
        /// <summary>
        /// Surface intensities have their own list, separate from both surface lists, and are
        /// counted by SurfaceIntensitiesCount.
        /// </summary>
        public void AttachSurfaceIntensity(FrameSurfaceIntensity source)
        {
            _surfaceIntensities.Add(new FrameSurfaceIntensity(source));
        }

        public void RemoveAllSurfaceIntensities()
        {
            for (int i = 0; i < _surfaceIntensities.Count; i++)
            {
                _surfaceIntensities[i] = null;
            }
            _surfaceIntensities.Clear();
        }
        public FrameSurfaceIntensity GetSurfaceIntensity(int index)
        {
            if ((index < 0) || (index >= _surfaceIntensities.Count))
            {
                return null;
            }
            return new FrameSurfaceIntensity(_surfaceIntensities[index]);
        }

        public bool SetSurfaceIntensity(int index, FrameSurfaceIntensity source)
        {
            if ((index < 0) || (index >= _surfaceIntensities.Count))
            {
                return false;
            }
            _surfaceIntensities[index].AssignFrom(source);
            return true;
        }
        /// <summary>
        /// The copy goes through FrameUniformProfileData's copy constructor, which keeps the data
        /// array only when its length equals XSize. An attached profile can therefore come back
        /// from GetUniformProfile with null data.
        /// </summary>
        public void AttachUniformProfile(FrameUniformProfileData source)
        {
            _uniformProfiles.Add(new FrameUniformProfileData(source));
        }

        public void RemoveAllUniformProfiles()
        {
            for (int i = 0; i < _uniformProfiles.Count; i++)
            {
                _uniformProfiles[i] = null;
            }
            _uniformProfiles.Clear();
        }
        public FrameUniformProfileData GetUniformProfile(int index)
        {
            if ((index < 0) || (index >= _uniformProfiles.Count))
            {
                return null;
            }
            return new FrameUniformProfileData(_uniformProfiles[index]);
        }

        public bool SetUniformProfile(int index, FrameUniformProfileData source)
        {
            if ((index < 0) || (index >= _uniformProfiles.Count))
            {
                return false;
            }
            // The stored profile's AssignFrom drops its old array and takes a copy of source's, or
            // null when the length does not match XSize.
            _uniformProfiles[index].AssignFrom(source);
            return true;
        }
        /// <summary>
        /// The non-uniform copy likewise drops both arrays unless the X and Z lengths match each
        /// other and XSize.
        /// </summary>
        public void AttachNonUniformProfile(FrameNonUniformProfileData source)
        {
            _nonuniformProfiles.Add(new FrameNonUniformProfileData(source));
        }

        public void RemoveAllNonUniformProfiles()
        {
            for (int i = 0; i < _nonuniformProfiles.Count; i++)
            {
                _nonuniformProfiles[i] = null;
            }
            _nonuniformProfiles.Clear();
        }
        public FrameNonUniformProfileData GetNonUniformProfile(int index)
        {
            if ((index < 0) || (index >= _nonuniformProfiles.Count))
            {
                return null;
            }
            return new FrameNonUniformProfileData(_nonuniformProfiles[index]);
        }

        public bool SetNonUniformProfile(int index, FrameNonUniformProfileData source)
        {
            if ((index < 0) || (index >= _nonuniformProfiles.Count))
            {
                return false;
            }
            _nonuniformProfiles[index].AssignFrom(source);
            return true;
        }
    }
}

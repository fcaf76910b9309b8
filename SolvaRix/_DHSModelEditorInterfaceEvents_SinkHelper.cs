/*
 * Receives calls on the _DHSModelEditorInterfaceEvents interface and relays each of its twelve
 * events to a matching public delegate field, ignoring the event when that field is null. None of
 * the events carry arguments, so every forwarding method is just a null check and a parameterless
 * call. The delegate fields and m_dwCookie are public and are filled in by code outside the class;
 * the class itself never reads the cookie. The internal constructor keeps creation within this
 * assembly.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace SolvaRix
{
    /// <summary>
    /// COM sees this type only through the event interface it implements, with no generated class
    /// interface, and the type library marks it hidden.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DHSModelEditorInterfaceEvents_SinkHelper : _DHSModelEditorInterfaceEvents
    {
        /// <summary>
        /// There is one slot per event. A slot left null makes its event a no-op, so a single sink
        /// can serve any subset of the twelve events.
        /// </summary>
        public _DHSModelEditorInterfaceEvents_ApplyClickEventHandler m_ApplyClickDelegate = null;

        public _DHSModelEditorInterfaceEvents_OKClickEventHandler m_OKClickDelegate = null;

        public _DHSModelEditorInterfaceEvents_CancelClickEventHandler m_CancelClickDelegate = null;

        public _DHSModelEditorInterfaceEvents_BuildModelClickEventHandler m_BuildModelClickDelegate = null;

        public _DHSModelEditorInterfaceEvents_BoundingAreaChangeEventHandler m_BoundingAreaChangeDelegate = null;

        public _DHSModelEditorInterfaceEvents_FeatureSelectionChangeEventHandler m_FeatureSelectionChangeDelegate = null;

        public _DHSModelEditorInterfaceEvents_ReferencePointsChangeEventHandler m_ReferencePointsChangeDelegate = null;

        public _DHSModelEditorInterfaceEvents_CoordinateSystemChangeEventHandler m_CoordinateSystemChangeDelegate = null;

        public _DHSModelEditorInterfaceEvents_ContourDetectionParametersChangeEventHandler m_ContourDetectionParametersChangeDelegate = null;

        public _DHSModelEditorInterfaceEvents_FeatureSelectionSliderChangeEventHandler m_FeatureSelectionSliderChangeDelegate = null;

        public _DHSModelEditorInterfaceEvents_AnalyzeModelClickEventHandler m_AnalyzeModelClickDelegate = null;

        public _DHSModelEditorInterfaceEvents_ShadingAreaChangeEventHandler m_ShadingAreaChangeDelegate = null;

        /// <summary>
        /// Holds the cookie of the connection that delivers events to this sink, kept for the code
        /// that advises it. It stays zero until that code sets it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// No value flows back to the component: the method is void and takes no by-reference
        /// arguments, so a handler can only react, not answer.
        /// </summary>
        public void ApplyClick()
        {
            if (m_ApplyClickDelegate != null)
            {
                m_ApplyClickDelegate();
                return;
            }
        }

        public void OKClick()
        {
            if (m_OKClickDelegate != null)
            {
                m_OKClickDelegate();
                return;
            }
        }

        public void CancelClick()
        {
            if (m_CancelClickDelegate != null)
            {
                m_CancelClickDelegate();
                return;
            }
        }

        public void BuildModelClick()
        {
            if (m_BuildModelClickDelegate != null)
            {
                m_BuildModelClickDelegate();
                return;
            }
        }

        public void BoundingAreaChange()
        {
            if (m_BoundingAreaChangeDelegate != null)
            {
                m_BoundingAreaChangeDelegate();
                return;
            }
        }

        public void FeatureSelectionChange()
        {
            if (m_FeatureSelectionChangeDelegate != null)
            {
                m_FeatureSelectionChangeDelegate();
                return;
            }
        }

        public void ReferencePointsChange()
        {
            if (m_ReferencePointsChangeDelegate != null)
            {
                m_ReferencePointsChangeDelegate();
                return;
            }
        }

        public void CoordinateSystemChange()
        {
            if (m_CoordinateSystemChangeDelegate != null)
            {
                m_CoordinateSystemChangeDelegate();
                return;
            }
        }

        public void ContourDetectionParametersChange()
        {
            if (m_ContourDetectionParametersChangeDelegate != null)
            {
                m_ContourDetectionParametersChangeDelegate();
                return;
            }
        }

        public void FeatureSelectionSliderChange()
        {
            if (m_FeatureSelectionSliderChangeDelegate != null)
            {
                m_FeatureSelectionSliderChangeDelegate();
                return;
            }
        }

        public void AnalyzeModelClick()
        {
            if (m_AnalyzeModelClickDelegate != null)
            {
                m_AnalyzeModelClickDelegate();
                return;
            }
        }

        /// <summary>
        /// This is the last of the twelve forwarders. A new event on the interface needs its own
        /// delegate field, a forwarding method here and a reset line in the constructor.
        /// </summary>
        public void ShadingAreaChange()
        {
            if (m_ShadingAreaChangeDelegate != null)
            {
                m_ShadingAreaChangeDelegate();
                return;
            }
        }

        /// <summary>
        /// Resets the cookie and all twelve slots to the values their initializers already gave
        /// them.
        /// </summary>
        internal _DHSModelEditorInterfaceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ApplyClickDelegate = null;
            m_OKClickDelegate = null;
            m_CancelClickDelegate = null;
            m_BuildModelClickDelegate = null;
            m_BoundingAreaChangeDelegate = null;
            m_FeatureSelectionChangeDelegate = null;
            m_ReferencePointsChangeDelegate = null;
            m_CoordinateSystemChangeDelegate = null;
            m_ContourDetectionParametersChangeDelegate = null;
            m_FeatureSelectionSliderChangeDelegate = null;
            m_AnalyzeModelClickDelegate = null;
            m_ShadingAreaChangeDelegate = null;
        }
    }
}

/*
 * Receives the twelve traverse-window notifications from a COM connection point and passes each
 * one to the managed delegate stored for it. Each notification method checks its own field and
 * calls the delegate only when it is set, so a notification with no delegate is ignored.
 * OnSetFocusToMeasure and OnChangeCurveParameter pass their single integer argument through
 * unchanged; the other ten take no argument.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;



namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// Summary description for ITraverseWindowEvents.
	/// </summary>
	[TypeLibType(((TypeLibTypeFlags)(TypeLibTypeFlags.FHidden)))]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ITraverseWindowEvents_SinkHelper : ITraverseWindowEvents
	{
		/// <summary>
		/// The delegate fields are public so the code that advises this helper can set them after
		/// construction; there is one field per method of the event interface.
		/// </summary>
		public ITraverseWindowEvents_OnChangeCourseTypeEventHandler m_OnChangeCourseTypeDelegate;
		public ITraverseWindowEvents_OnSetFocusToMeasureEventHandler m_OnSetFocusToMeasureDelegate;
		public ITraverseWindowEvents_OnChangeCurveParameterEventHandler m_OnChangeCurveParameterDelegate;
		public ITraverseWindowEvents_OnChangeTurnDirectionEventHandler m_OnChangeTurnDirectionDelegate;
		public ITraverseWindowEvents_OnChangeCurveDirectionTypeEventHandler m_OnChangeCurveDirectionTypeDelegate;
		public ITraverseWindowEvents_OnAddCourseEventHandler m_OnAddCourseDelegate;
		public ITraverseWindowEvents_OnLoadTraverseEventHandler m_OnLoadTraverseDelegate;
		public ITraverseWindowEvents_OnSetStartPointEventHandler m_OnSetStartPointDelegate;
		public ITraverseWindowEvents_OnSetFinishPointEventHandler m_OnSetFinishPointDelegate;
		public ITraverseWindowEvents_OnActivateEventHandler m_OnActivateDelegate;
		public ITraverseWindowEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
		public ITraverseWindowEvents_OnPositionChangedEventHandler m_OnPositionChangedDelegate;
		/// <summary>
		/// Cookie for this helper's connection-point registration; it stays zero until it is set
		/// after Advise.
		/// </summary>
		public int m_dwCookie;
	
		public void OnChangeCourseType()
		{
			if (m_OnChangeCourseTypeDelegate != null)
				m_OnChangeCourseTypeDelegate();

		}

		/// <summary>
		/// The integer goes to the delegate exactly as received, with no range check.
		/// </summary>
		public void OnSetFocusToMeasure(int A_1)
		{
			if (m_OnSetFocusToMeasureDelegate != null)
				m_OnSetFocusToMeasureDelegate(A_1);

		}

		public void OnChangeCurveParameter(int A_1)
		{
			if (m_OnChangeCurveParameterDelegate != null)
				m_OnChangeCurveParameterDelegate(A_1);

		}

		public void OnChangeTurnDirection()
		{
			if (m_OnChangeTurnDirectionDelegate != null)
				m_OnChangeTurnDirectionDelegate();

		}

		public void OnChangeCurveDirectionType()
		{
			if (m_OnChangeCurveDirectionTypeDelegate != null)
				m_OnChangeCurveDirectionTypeDelegate();

		}

		public void OnAddCourse()
		{
			if (m_OnAddCourseDelegate != null)
				m_OnAddCourseDelegate();

		}

		public void OnLoadTraverse()
		{
			if (m_OnLoadTraverseDelegate != null)
				m_OnLoadTraverseDelegate();

		}

		public void OnSetStartPoint()
		{
			if (m_OnSetStartPointDelegate != null)
				m_OnSetStartPointDelegate();

		}

		public void OnSetFinishPoint()
		{
			if (m_OnSetFinishPointDelegate != null)
				m_OnSetFinishPointDelegate();

		}

		public void OnActivate()
		{
			if (m_OnActivateDelegate != null)
				m_OnActivateDelegate();

		}

		public void OnDeactivate()
		{
			if (m_OnDeactivateDelegate != null)
				m_OnDeactivateDelegate();

		}

		public void OnPositionChanged()
		{
			if (m_OnPositionChangedDelegate != null)
				m_OnPositionChangedDelegate();

		}
		/// <summary>
		/// All twelve delegates start null, so a new helper ignores every notification until a
		/// handler is assigned.
		/// </summary>
		internal ITraverseWindowEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnChangeCourseTypeDelegate = null;
			m_OnSetFocusToMeasureDelegate = null;
			m_OnChangeCurveParameterDelegate = null;
			m_OnChangeTurnDirectionDelegate = null;
			m_OnChangeCurveDirectionTypeDelegate = null;
			m_OnAddCourseDelegate = null;
			m_OnLoadTraverseDelegate = null;
			m_OnSetStartPointDelegate = null;
			m_OnSetFinishPointDelegate = null;
			m_OnActivateDelegate = null;
			m_OnDeactivateDelegate = null;
			m_OnPositionChangedDelegate = null;

		}
	}
}

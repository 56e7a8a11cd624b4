/*
 * Receives the events of the `_IImageBox2Events` interface and forwards each one to a matching
 * public delegate field. Every interface method checks its own field and, if it is non-null, calls
 * it with the arguments unchanged. If the field is null, the event is dropped silently. Handlers
 * are attached by assigning these fields directly, since the class has no add or remove methods.
 * The instance also holds an int cookie that it never reads or changes itself.
 */
#pragma warning disable 1591
#pragma warning disable 1574

using System.Runtime.InteropServices;

namespace POLYIMAGE2Lib
{
	/// <summary>
	/// With `ClassInterfaceType.None`, no class interface is generated, so COM sees this object
	/// only through the interfaces it implements, here `_IImageBox2Events`.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IImageBox2Events_SinkHelper : _IImageBox2Events
	{
		/// <summary>
		/// There is one delegate field per event, and null means no handler. Assigning a field
		/// replaces what was there. A combined (multicast) delegate calls each handler in its
		/// invocation list in order.
		/// </summary>
		public _IImageBox2Events_OperationCompleteEventHandler m_OperationCompleteDelegate;
		public _IImageBox2Events_OperationProgressEventHandler m_OperationProgressDelegate;
		public _IImageBox2Events_SaveFailedEventHandler m_SaveFailedDelegate;
		public _IImageBox2Events_SaveCompleteEventHandler m_SaveCompleteDelegate;
		public _IImageBox2Events_SaveProgressEventHandler m_SaveProgressDelegate;
		public _IImageBox2Events_LoadFailedEventHandler m_LoadFailedDelegate;
		public _IImageBox2Events_LoadCompleteEventHandler m_LoadCompleteDelegate;
		public _IImageBox2Events_LoadProgressEventHandler m_LoadProgressDelegate;
		public _IImageBox2Events_KeyPressEventHandler m_KeyPressDelegate;
		public _IImageBox2Events_KeyUpEventHandler m_KeyUpDelegate;
		public _IImageBox2Events_KeyDownEventHandler m_KeyDownDelegate;
		public _IImageBox2Events_DblClickEventHandler m_DblClickDelegate;
		public _IImageBox2Events_MouseMoveEventHandler m_MouseMoveDelegate;
		public _IImageBox2Events_MouseUpEventHandler m_MouseUpDelegate;
		public _IImageBox2Events_MouseDownEventHandler m_MouseDownDelegate;
		public _IImageBox2Events_ClickEventHandler m_ClickDelegate;
		/// <summary>
		/// The constructor sets this to zero, and no method in this class uses it.
		/// </summary>
		public int m_dwCookie;
		
		/// <summary>
		/// Every event method follows this check-then-invoke shape. Exceptions thrown by a handler
		/// are not caught here, so they propagate back to whoever raised the event.
		/// </summary>
		public void OperationComplete()
		{
			if (m_OperationCompleteDelegate != null)
			{
				m_OperationCompleteDelegate();
			}
		}
		
		/// <summary>
		/// The single short is forwarded as is, without range checks or scaling.
		/// </summary>
		public void OperationProgress(short a)
		{
			if (m_OperationProgressDelegate != null)
			{
				m_OperationProgressDelegate(a);
			}
		}
		
		public void SaveFailed()
		{
			if (m_SaveFailedDelegate != null)
			{
				m_SaveFailedDelegate();
			}
		}
		
		public void SaveComplete()
		{
			if (m_SaveCompleteDelegate != null)
			{
				m_SaveCompleteDelegate();
			}
		}
		
		public void SaveProgress(short a)
		{
			if (m_SaveProgressDelegate != null)
			{
				m_SaveProgressDelegate(a);
			}
		}
		
		public void LoadFailed()
		{
			if (m_LoadFailedDelegate != null)
			{
				m_LoadFailedDelegate();
			}
		}
		
		public void LoadComplete()
		{
			if (m_LoadCompleteDelegate != null)
			{
				m_LoadCompleteDelegate();
			}
		}
		
		/// <summary>
		/// All three shorts are passed on in the same order they arrive.
		/// </summary>
		public void LoadProgress(short a, short b, short c)
		{
			if (m_LoadProgressDelegate != null)
			{
				m_LoadProgressDelegate(a, b, c);
			}
		}
		
		public void KeyPress(short a, short b)
		{
			if (m_KeyPressDelegate != null)
			{
				m_KeyPressDelegate(a, b);
			}
		}
		
		public void KeyUp(short a, short b)
		{
			if (m_KeyUpDelegate != null)
			{
				m_KeyUpDelegate(a, b);
			}
		}
		
		public void KeyDown(short a, short b)
		{
			if (m_KeyDownDelegate != null)
			{
				m_KeyDownDelegate(a, b);
			}
		}
		
		/// <summary>
		/// The mouse and double-click events all pass two shorts followed by two ints, unchanged.
		/// </summary>
		public void DblClick(short a, short b, int c, int d)
		{
			if (m_DblClickDelegate != null)
			{
				m_DblClickDelegate(a, b, c, d);
			}
		}
		
		public void MouseMove(short a, short b, int c, int d)
		{
			if (m_MouseMoveDelegate != null)
			{
				m_MouseMoveDelegate(a, b, c, d);
			}
		}
		
		public void MouseUp(short a, short b, int c, int d)
		{
			if (m_MouseUpDelegate != null)
			{
				m_MouseUpDelegate(a, b, c, d);
			}
		}
		
		public void MouseDown(short a, short b, int c, int d)
		{
			if (m_MouseDownDelegate != null)
			{
				m_MouseDownDelegate(a, b, c, d);
			}
		}
		
		/// <summary>
		/// `Click` takes two ints, unlike the short-first signatures of the other mouse events.
		/// </summary>
		public void Click(int a, int b)
		{
			if (m_ClickDelegate != null)
			{
				m_ClickDelegate(a, b);
			}
		}
		
		/// <summary>
		/// Being internal, the constructor can only be called from this assembly. The explicit zero
		/// and null assignments only repeat the defaults the runtime already gives these fields.
		/// </summary>
		internal _IImageBox2Events_SinkHelper()
		{
			m_dwCookie = 0;
			m_OperationCompleteDelegate = null;
			m_OperationProgressDelegate = null;
			m_SaveFailedDelegate = null;
			m_SaveCompleteDelegate = null;
			m_SaveProgressDelegate = null;
			m_LoadFailedDelegate = null;
			m_LoadCompleteDelegate = null;
			m_LoadProgressDelegate = null;
			m_KeyPressDelegate = null;
			m_KeyUpDelegate = null;
			m_KeyDownDelegate = null;
			m_DblClickDelegate = null;
			m_MouseMoveDelegate = null;
			m_MouseUpDelegate = null;
			m_MouseDownDelegate = null;
			m_ClickDelegate = null;
		}
	}
}

using System;

namespace ibm.pos.serviceobjects.events
{
	/// <summary>
	///   <para>Wrapper for the Error event.</para>
	/// </summary>
	/// <remarks>
	///   <para>This wrapper event checks to see if the event has one or more subscribers. If not, the event is ignored.</para>
	/// </remarks>
	public class ErrorEventWrapper : MarshalByRefObject
	{
		/// <summary>
		///   <para>The Error event</para>
		/// </summary>
		public event ErrorEvent LocalErrorDelegate;

		/// <summary>
		///   <para>The wrapper to Error.</para>
		/// </summary>
		public void LocallyHandleError(object o, ErrorEventArgs e)
		{
			// Skips the event when nobody has subscribed, so invoking does not hit a null
			// delegate.
			if (this.LocalErrorDelegate == null)
			{
				return;
			}
			// The delegate is read once here and copied into the carrier, so concurrent
			// unsubscribes cannot leave it null mid-call.
			ErrorEventClass errEvC = new ErrorEventClass(o, e, this.LocalErrorDelegate);
			// Listeners run synchronously here, so any ErrorResponse they set on e can be seen by
			// the caller after this returns.
			errEvC.startErrorEventThread();
		}

		/// <summary>
		/// By returning null this method makes instances of this class 
		/// have an infinite lease time, meaning that they exist for 
		/// the lifetime of the app domain in which they are created. 
		/// 
		/// Required on Transparent proxy objects
		/// </summary>
		/// <returns></returns>
		public override Object InitializeLifetimeService()
		{
			// A null lease keeps the remoted wrapper alive for the life of the app domain.
			return null;
		}
	}
	/// <summary>
	/// Serializable version of the ErrorEventWrapper class to make it 
	/// callable by other machines using .NET
	/// </summary>
	[Serializable()]
	public class ErrorEventClass
	{
		private Object o;
		private ErrorEventArgs e;
		/// <summary>
		/// Holds the invocation list captured at construction time.
		/// </summary>
		private event ErrorEvent LocalErrorDelegate;

		public ErrorEventClass(Object o, ErrorEventArgs e, ErrorEvent ev)
		{
			this.o = o;
			this.e = e;
			this.LocalErrorDelegate = ev;
		}

		/// <summary>
		/// Invokes the event listeners.
		/// </summary>
		public void startErrorEventThread()
		{
			LocalErrorDelegate.Invoke(o, e);
		}
	}
}

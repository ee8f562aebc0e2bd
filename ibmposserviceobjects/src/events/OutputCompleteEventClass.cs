using System;

namespace ibm.pos.serviceobjects.events
{
	/// <summary>
	///   <para>Wrapper for the OutputComplete event.</para>
	/// </summary>
	/// <remarks>
	///   <para>This wrapper event checks to see if the event has one or more subscribers. If not, the event is ignored.</para>
	/// </remarks>

	public class OutputCompleteEventWrapper : MarshalByRefObject
	{
		/// <summary>
		///   <para>The Output complete event</para>
		/// </summary>
		public event OutputCompleteEvent LocalOutputCompleteDelegate;

		/// <summary>
		///   <para> Wrapper to Output complete event</para>
		/// </summary>
		public void LocallyHandleOutputComplete(object o, OutputCompleteEventArgs e)
		{
			// Skips the event when nobody has subscribed, so invoking does not hit a null
			// delegate.
			if (this.LocalOutputCompleteDelegate == null)
			{
				return;
			}
			// The delegate is read once here and copied into the carrier, so changes to
			// subscriptions during the call do not alter this dispatch.
			OutputCompleteEventClass outputCompleteEvC = new OutputCompleteEventClass(o, e, this.LocalOutputCompleteDelegate);
			// Runs synchronously on the calling thread; the caller is blocked until every listener
			// returns.
			outputCompleteEvC.startOutputCompleteEventThread();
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
			// A null lease keeps the remoted wrapper alive for the life of the app domain instead
			// of letting it expire under its clients.
			return null;
		}
	}

	/// <summary>
	/// Serializable version of the OutputCompleteEventWrapper class to make it 
	/// callable by other machines using .NET
	/// </summary>
	[Serializable()]
	public class OutputCompleteEventClass
	{
	
		private Object o;
		private OutputCompleteEventArgs e;
		/// <summary>
		/// Holds the invocation list captured when the wrapper created this carrier.
		/// </summary>
		private event OutputCompleteEvent LocalOutputCompleteDelegate;

		public OutputCompleteEventClass(Object o, OutputCompleteEventArgs e, OutputCompleteEvent ev)
		{
			this.o = o;
			this.e = e;
			this.LocalOutputCompleteDelegate = ev;
		}

		/// <summary>
		/// Invokes the event listeners.
		/// </summary>
		public void startOutputCompleteEventThread()
		{
			LocalOutputCompleteDelegate.Invoke(o, e);
		}
	}
}

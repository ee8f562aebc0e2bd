using System;

namespace ibm.pos.serviceobjects.events
{
	/// <summary>
	///   <para>Wrapper for the StatusUpdate event.</para>
	/// </summary>
	/// <remarks>
	///   <para>This wrapper event checks to see if the event has one or more subscribers. If not, the event is ignored.</para>
	/// </remarks>
	public class StatusUpdateEventWrapper : MarshalByRefObject
	{
		/// <summary>
		///   <para>The StatusUpdate event</para>
		/// </summary>
		public event StatusUpdateEvent LocalStatusUpdateDelegate;

		/// <summary>
		///   <para>Wrapper to StatusUpdate</para>
		/// </summary>
		public void LocallyHandleStatusUpdate(object o, StatusUpdateEventArgs e)
		{
			// Skips the event when nobody has subscribed, so invoking does not hit a null
			// delegate.
			if (this.LocalStatusUpdateDelegate == null)
			{
				return;
			}
			// The delegate is read once here and copied into the carrier, so subscriptions changed
			// after this point do not affect this dispatch.
			StatusUpdateEventClass statusUpdateEvC = new StatusUpdateEventClass(o, e, this.LocalStatusUpdateDelegate);
			// Runs on the calling thread despite its name; no new thread is started.
			statusUpdateEvC.startStatusUpdateEventThread();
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
			// A null lease keeps the remoted wrapper alive for the life of the app domain, so
			// clients holding a proxy do not lose it when a lease runs out.
			return null;
		}
	}
	/// <summary>
	/// Serializable version of the StatusUpdateEventWrapper class to make it 
	/// callable by other machines using .NET
	/// </summary>
	[Serializable()]
	public class StatusUpdateEventClass
	{
		
		private Object o;
		private StatusUpdateEventArgs e;
		/// <summary>
		/// Holds the full invocation list captured at construction time.
		/// </summary>
		private event StatusUpdateEvent LocalStatusUpdateDelegate;

		public StatusUpdateEventClass(Object o, StatusUpdateEventArgs e, StatusUpdateEvent ev)
		{
			this.o = o;
			this.e = e;
			this.LocalStatusUpdateDelegate = ev;
		}

		/// <summary>
		/// Invokes the event listeners.
		/// </summary>
		public void startStatusUpdateEventThread()
		{
			LocalStatusUpdateDelegate.Invoke(o, e);
		}
	}
}

using System;

namespace ibm.pos.serviceobjects.events
{
	/// <summary>
	///   <para>Wrapper for the Data event.</para>
	/// </summary>
	/// <remarks>
	///   <para>This wrapper event checks to see if the event has one or more subscribers. If not, the event is ignored.</para>
	/// </remarks>

	public class DataEventWrapper : MarshalByRefObject
	{
		/// <summary>
		///   <para>The Data event</para>
		/// </summary>
		public event DataEvent LocalDataDelegate;

		/// <summary>
		///   <para>Wrapper to Data event</para>
		/// </summary>
		public void LocallyHandleData(object o, DataEventArgs e)
		{
			// Skips the event when nobody has subscribed, so invoking does not hit a null
			// delegate.
			if (this.LocalDataDelegate == null)
			{
				return;
			}
			// The delegate is read once here and copied into the carrier, so changes to
			// subscriptions after this point do not affect this dispatch.
			DataEventClass dataEvC = new DataEventClass(o, e, this.LocalDataDelegate);
			// Runs synchronously on the calling thread; no thread is started.
			dataEvC.startDataEventThread();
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
	/// Serializable version of the DataEventWrapper class to make it 
	/// callable by other machines using .NET
	/// </summary>
	[Serializable()]
	public class DataEventClass
	{
		private Object o;
		private DataEventArgs e;
		/// <summary>
		/// Holds the invocation list captured when the wrapper built this carrier.
		/// </summary>
		private event DataEvent LocalDataDelegate;

		public DataEventClass(Object o, DataEventArgs e, DataEvent ev)
		{
			this.o = o;
			this.e = e;
			this.LocalDataDelegate = ev;
		}

		/// <summary>
		/// Invokes the event listeners.
		/// </summary>
		public void startDataEventThread()
		{
			LocalDataDelegate.Invoke(o, e);
		}
	}
}

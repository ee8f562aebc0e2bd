using System;

namespace ibm.pos.serviceobjects.events
{
	/// <summary>
	///   <para>Wrapper for the DirectIO event.</para>
	/// </summary>
	/// <remarks>
	///   <para>This wrapper event checks to see if the event has one or more subscribers. If not, the event is ignored.</para>
	/// </remarks>

	public class DirectIOEventWrapper : MarshalByRefObject
	{
		/// <summary>
		///   <para>The Direct IO event</para>
		/// </summary>
		public event DirectIOEvent LocalDirectIODelegate;

		/// <summary>
		///   <para> Wrapper to Direct IO event</para>
		/// </summary>
		public void LocallyHandleDirectIO(object o, DirectIOEventArgs e)
		{
			// Skips the event when nobody has subscribed, so invoking does not hit a null
			// delegate.
			if (this.LocalDirectIODelegate == null)
			{
				return;
			}
			// The delegate is read once here and copied into the carrier, so later subscription
			// changes do not affect this call.
			DirectIOEventClass directIOEvC = new DirectIOEventClass(o, e, this.LocalDirectIODelegate);
			// Runs synchronously on the calling thread despite its name.
			directIOEvC.startDirectIOEventThread();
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
	/// Serializable version of the DirectIOEventWrapper class to make it 
	/// callable by other machines using .NET
	/// </summary>
	[Serializable()]
	public class DirectIOEventClass
	{
		private Object o;
		private DirectIOEventArgs e;
		/// <summary>
		/// Holds the invocation list captured when this carrier was built.
		/// </summary>
		private event DirectIOEvent LocalDirectIODelegate;

		public DirectIOEventClass(Object o, DirectIOEventArgs e, DirectIOEvent ev)
		{
			this.o = o;
			this.e = e;
			this.LocalDirectIODelegate = ev;
		}

		/// <summary>
		/// Invokes the event listeners.
		/// </summary>
		public void startDirectIOEventThread()
		{
			LocalDirectIODelegate.Invoke(o, e);
		}
	}
}

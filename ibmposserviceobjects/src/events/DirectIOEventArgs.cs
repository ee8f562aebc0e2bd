using System;

namespace ibm.pos.serviceobjects.events
{
	/// <summary>
	///   <para>Event arguments associated with the DirectIO event.</para>
	/// </summary>
	[Serializable()]
	public sealed class DirectIOEventArgs : EventArgs
	{
		/// <summary>
		/// All fields are set in the constructor; only the Blob reference can be shared with the
		/// sender.
		/// </summary>
		private int eventNumber;
		private int data;
		/// <summary>
		/// Must itself be serializable, or the whole argument object cannot cross a remoting
		/// boundary by value.
		/// </summary>
		private Object o;

		/// <summary>
		///   <para>Constructs a new <see cref="DirectIOEventArgs"/>.</para></summary>
		/// <param name="eventNumber">
		///   <para>The eventNumber associated with the event.</para>
		/// </param>
		/// <param name="data">
		///   <para>The data associated with the event.</para>
		/// </param>
		/// <param name="o">
		///   <para>The Blob associated with the event.</para>
		/// </param>
		public DirectIOEventArgs(int eventNumber, int data, Object o)
		{
			this.eventNumber = eventNumber;
			this.data = data;
			this.o = o;
		}
		/// <summary>
		///   <para>Gets the event number associated with the event</para>
		/// </summary>
		/// <value>
		///   <para> A <see cref="DirectIOEventArgs.EventNumber"/> value.</para>
		/// </value>
		public int EventNumber
		{
			get
			{
				return this.eventNumber;
			}
		}

		/// <summary>
		///   <para>Gets the data associated with the event.</para>
		/// </summary>
		/// <value>
		///   <para>A <see cref="DirectIOEventArgs.Data"/> value.</para>
		/// </value>
		public int Data
		{
			get
			{
				return this.data;
			}
		}

		/// <summary>
		///   <para>Gets the Blob associated with the event.</para>
		/// </summary>
		/// <value>
		///   <para>A <see cref="DirectIOEventArgs.Blob"/> value.</para>
		/// </value>
		public Object Blob
		{
			get
			{
				return this.o;
			}
		}
	}
}

using System;

namespace ibm.pos.serviceobjects.events
{
	/// <summary>
	///   <para>Event arguments associated with the Data event.</para>
	/// </summary>
	[Serializable()]
	public sealed class DataEventArgs : EventArgs
	{
		/// <summary>
		/// Set once in the constructor and never changed, so the arguments stay the same for every
		/// listener.
		/// </summary>
		private int status;

		/// <summary>
		///   <para>Constructs a new <see cref="DataEventArgs"/>.</para></summary>
		/// <param name="status">
		///   <para>The status associated with the event.</para>
		/// </param>
		public DataEventArgs(int status)
		{
			this.status = status;
		}
		/// <summary>
		///   <para>Gets the status associated with the event</para>
		/// </summary>
		/// <value>
		///   <para>A <see cref="DataEventArgs.Status"/> value.</para>
		/// </value>
		public int Status
		{
			get
			{
				return this.status;
			}
		}
	}
}

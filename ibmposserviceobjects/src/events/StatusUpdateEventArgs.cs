using System;

namespace ibm.pos.serviceobjects.events
{
	/// <summary>
	///   <para>Event arguments associated with the StatusUpdate event.</para>
	/// </summary>
	[Serializable()]
	public sealed class StatusUpdateEventArgs : EventArgs
	{
		/// <summary>
		/// Fixed at construction, so every listener sees the same status.
		/// </summary>
		private int status;

		/// <summary>
		///   <para>Constructs a new <see cref="StatusUpdateEventArgs"/>.</para></summary>
		/// <param name="status">
		///   <para>The status associated with the event.</para>
		/// </param>
		public StatusUpdateEventArgs(int status)
		{
			this.status = status;
		}
		/// <summary>
		///   <para>Gets the status associated with the event</para>
		/// </summary>
		/// <value>
		///   <para>A <see cref="StatusUpdateEventArgs.Status"/> value.</para>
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

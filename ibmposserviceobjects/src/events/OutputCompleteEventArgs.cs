using System;

namespace ibm.pos.serviceobjects.events
{
	/// <summary>
	///   <para>Event arguments associated with the OutputComplete event.</para>
	/// </summary>
	[Serializable()]
	public sealed class OutputCompleteEventArgs : EventArgs
	{
		/// <summary>
		/// Fixed at construction, so every listener sees the same identifier.
		/// </summary>
		private int outputID;

		/// <summary>
		///   <para>Constructs a new <see cref="OutputCompleteEventArgs"/>.</para></summary>
		/// <param name="outputID">
		///   <para>The output id associated with the event.</para>
		/// </param>
		public OutputCompleteEventArgs(int outputID)
		{
			this.outputID = outputID;
		}

		/// <summary>
		///   <para>Gets the output id associated with the event</para>
		/// </summary>
		/// <value>
		///   <para>A <see cref="OutputCompleteEventArgs.OutputID"/> value.</para>
		/// </value>
		public int OutputID
		{
			get
			{
				return this.outputID;
			}
		}
	}
}

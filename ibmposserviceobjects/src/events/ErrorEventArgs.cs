using System;

namespace ibm.pos.serviceobjects.events
{
	/// <summary>
	///   <para>Event arguments associated with the Error event.</para>
	/// </summary>
	[Serializable()]
	public sealed class ErrorEventArgs : EventArgs
	{
		/// <summary>
		/// Only errorResponse can be changed after construction; the codes and locus stay fixed.
		/// </summary>
		private int errorCode;
		private int errorCodeExtended;
		private int errorLocus;
		/// <summary>
		/// The only writable field, so a listener can choose the response and the raiser can read
		/// it back afterwards.
		/// </summary>
		private int errorResponse;
		/// <summary>
		///   <para>Constructs a new <see cref="ErrorEventArgs"/>.</para></summary>
		/// <param name="ErrorCode">
		///   <para>The error code associated with the event.</para>
		/// </param>
		/// <param name="ErrorCodeExtended">
		///   <para>The extended error code associated with the event.</para>
		/// </param>
		/// <param name="ErrorLocus">
		///   <para>The locus associated with the event.</para>
		/// </param>
		/// <param name="ErrorResponse">
		///   <para>The response associated with the event.</para>
		/// </param>
		public ErrorEventArgs(int ErrorCode, int ErrorCodeExtended, int ErrorLocus, int ErrorResponse)
		{
			this.errorCode = ErrorCode;
			this.errorCodeExtended = ErrorCodeExtended;
			this.errorLocus = ErrorLocus;
			this.errorResponse = ErrorResponse;
		}


		/// <summary>
		///   <para>Gets  the error code associated with the event.</para>
		/// </summary>
		/// <value>
		///   <para>A <see cref="ErrorEventArgs.ErrorCode"/> value.</para>
		/// </value>
		public int ErrorCode
		{
			get
			{
				return this.errorCode;
			}
		}
		/// <summary>
		///   <para>Gets  the extended error code associated with the event.</para>
		/// </summary>
		/// <value>
		///   <para>A <see cref="ErrorEventArgs.ErrorCodeExtended"/> value.</para>
		/// </value>
		public int ErrorCodeExtended
		{
			get
			{
				return this.errorCodeExtended;
			}
		}
		/// <summary>
		///   <para>Gets  the locus associated with the event.</para>
		/// </summary>
		/// <value>
		///   <para>A <see cref="ErrorEventArgs.ErrorLocus"/> value.</para>
		/// </value>
		public int ErrorLocus
		{
			get
			{
				return this.errorLocus;
			}
		}
		/// <summary>
		///   <para>Gets or sets the response associated with the event.</para>
		/// </summary>
		/// <value>
		///   <para>A <see cref="ErrorEventArgs.ErrorResponse"/> value.</para>
		/// </value>
		public int ErrorResponse
		{
			get
			{
				return this.errorResponse;
			}
			// Every listener invoked with the same instance sees the value set by the one before
			// it, so the last listener to set it wins.
			set
			{
				this.errorResponse = value;
			}
		}
	}
}

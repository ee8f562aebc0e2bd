using System;
using System.Runtime.Serialization;

using ibm.pos.serviceobjects.events;

namespace ibm.pos.serviceobjects.exceptions
{
	/// <summary>
	///   <para>Base exception type for POS exceptions.</para>
	/// </summary>
	[Serializable()]
	public class PointOfServiceException : Exception, ISerializable
	{
		/// <summary>
		///   <para>The POS error code that triggered this exception.</para>
		/// </summary>
		protected int internalErrorCode;
		/// <summary>
		///   <para>The POS extended error code that triggered this exception.</para>
		/// </summary>
		protected int internalErrorCodeExtended;
		
		/// <summary>
		///   <para>Gets the POS error code that triggered this exception.</para>
		///   
		/// </summary>
		/// <seealso cref="ibm.pos.serviceobjects.events.ErrorEventArgs.ErrorCode"/>
		/// <value>
		///   <para>An <c>int</c> representing an error code value.</para>
		/// </value>
		public int ErrorCode
		{
			get
			{
				return this.internalErrorCode;
			}
		}

		/// <summary>
		///   <para>Gets the POS extended error code that triggered this exception.</para>
		///   
		/// </summary>
		/// <seealso cref="ibm.pos.serviceobjects.events.ErrorEventArgs.ErrorCodeExtended"/>
		/// <value>
		///   <para>An <c>int</c> representing an error code extended value.</para>
		/// </value>
		public int ErrorCodeExtended
		{
			get
			{
				return this.internalErrorCodeExtended;
			}
		}

		/// <summary>
		/// Reads the same keys that GetObjectData writes; renaming one side without the other
		/// breaks deserialization with a missing-member error.
		/// </summary>
		protected PointOfServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			this.internalErrorCode = info.GetInt32("errorCode");
			this.internalErrorCodeExtended = info.GetInt32("errorCodeExtended");
		}

		/// <summary>
		///   <para>Constructs a new <see cref="PointOfServiceException"/>.</para>
		/// </summary>
		/// <param name="errorCode">
		///   <para>The POS error code for this exception.</para>
		/// </param>
		public PointOfServiceException(int errorCode) : this(errorCode, 0)
		{
		}

		/// <summary>
		///   <para>Constructs a new <see cref="PointOfServiceException"/>.</para>
		/// </summary>
		/// <param name="errorCode">
		///   <para>The POS error code for this exception.</para>
		/// </param>
		/// <param name="errorCodeExtended">
		///   <para>The POS extended error code for this exception.</para>
		/// </param>
		public PointOfServiceException(int errorCode, int errorCodeExtended)
		{
			this.internalErrorCode = errorCode;
			this.internalErrorCodeExtended = errorCodeExtended;
		}

		/// <summary>
		///   <para>Constructs a new <see cref="PointOfServiceException"/>.</para>
		/// </summary>
		/// <param name="errorCode">
		///   <para>The POS error code for this exception.</para>
		/// </param>
		/// <param name="description">
		///   <para>The human readable description of this exception.</para>
		/// </param>
		public PointOfServiceException(int errorCode, String description) : base (description)
		{
			this.internalErrorCode = errorCode;
		}

		/// <summary>
		///   <para>Constructs a new <see cref="PointOfServiceException"/>.</para>
		/// </summary>
		/// <param name="errorCode">
		///   <para>The POS error code for this exception.</para>
		/// </param>
		/// <param name="errorCodeExtended">
		///   <para>The POS extended error code for this exception.</para>
		/// </param>
		/// <param name="description">
		///   <para>The human readable description of this exception.</para>
		/// </param>
		public PointOfServiceException(int errorCode, int errorCodeExtended, String description) : this(errorCode, description)
		{
			this.internalErrorCodeExtended = errorCodeExtended;
		}

		/// <summary>
		/// Callers must have serialization formatter permission, because this exposes the
		/// exception's internal state to a formatter.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The keys must match the names read in the serialization constructor.
			info.AddValue("errorCode", this.internalErrorCode);
			info.AddValue("errorCodeExtended", this.internalErrorCodeExtended);
			// The base call adds message, stack trace and the other Exception fields; without it a
			// deserialized exception loses them.
			base.GetObjectData(info, context);
		}
	}
}

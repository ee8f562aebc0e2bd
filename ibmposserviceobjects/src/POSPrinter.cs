using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using ibm.opos.gateway;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.events.JNI;

namespace ibm.pos.serviceobjects
{
	/// <summary>
	/// Service object for a POS printer that forwards calls to the Java device service.
	/// </summary>
	public class POSPrinter : POSPrinterBase
	{
		/// <summary>
		/// This method calls the InitializeJVM in the JNIBridge.dll.
		/// </summary>
		/// <param name="ClassPath">It represents the Java class path.</param>
		/// <param name="LibraryPath">It represents the Java library path.</param>
		/// <returns>A bool value true if the Java VM is initialized successfully, 
		/// false if the creation of Java VM failed.</returns>
		[DllImport("JNIBridge.dll")]
		static extern bool InitializeJVM([In]string ClassPath, [In]string LibraryPath);

		/// <summary>
		/// This method calls the DestroyJavaVM in the JNIBridge.dll.
		/// </summary>
		/// <returns>A bool value true if the Java VM is destroyed successfully, 
		/// false if the destruction of Java VM failed.</returns>
		[DllImport("JNIBridge.dll")]
		static extern bool DestroyJavaVM();

		/// <summary>
		/// This method calls the ClearException in the JNIBridge.dll.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		static extern void ClearException();

		/// <summary>
		/// This method calls the ExceptionCheck in the JNIBridge.dll.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		static extern bool ExceptionCheck();

		/// <summary>
		/// This method calls the FindClass in the JNIBridge.dll.
		/// </summary>
		/// <param name="szClassName">Class name to find an existing class.</param>
		/// <returns>A UIntPtr value of class reference.</returns>
        [DllImport("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr FindClass([In]string szClassName);

		/// <summary>
		/// This method calls the GetObjectClass in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <returns>A UIntPtr value of class reference.</returns>
		[DllImport("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr GetObjectClass([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject);

		/// <summary>
		/// This method calls the GetPropertyBool in the JNIBridge.dll.
		/// This method call gets the bool value property of the java object.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <param name="szProperty">Property to be used.</param>
		/// <returns>A Boolean value of the corresponding property.</returns>
		[DllImport("JNIBridge.dll")]
		static extern bool GetPropertyBool([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szProperty);

		/// <summary>
		/// This method calls the SetPropertyBool in the JNIBridge.dll.
		/// This method call sets the bool value property of the java object.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <param name="szProperty">Property to be set.</param>
		/// <param name="bValue">Boolean value to be set to corresponding
		/// property.</param>
		[DllImport("JNIBridge.dll")]
		static extern void SetPropertyBool([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szProperty, [In]bool bValue);

		/// <summary>
		/// This method calls the GetPropertyByte in the JNIBridge.dll.
		/// This method call gets the byte value property of the java object.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <param name="szProperty">Property to be used.</param>
		/// <returns>A byte value of the corresponding property.</returns>
		[DllImport("JNIBridge.dll")]
		static extern byte GetPropertyByte([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szProperty);

		/// <summary>
		/// This method calls the GetPropertyInt in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <param name="szProperty">Property to be used.</param>
		/// <returns>A int value of the corresponding property.</returns>
		[DllImport("JNIBridge.dll")]
		static extern int GetPropertyInt([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szProperty);

		/// <summary>
		/// This method calls the GetPropertyLong in the JNIBridge.dll.
		/// This method call gets the long value property of the java object.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <param name="szProperty">Property to be used.</param>
		/// <returns>A long value of the corresponding property.</returns>
		[DllImport("JNIBridge.dll")]
		static extern long GetPropertyLong([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szProperty);

		/// <summary>
		/// This method calls the SetPropertyInt in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <param name="szProperty">Property to be set.</param>
		/// <param name="nValue">Int value to be set to corresponding property.</param>
		[DllImport("JNIBridge.dll")]
		static extern void SetPropertyInt([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szProperty, [In]int nValue);

		/// <summary>
		/// This method calls the SetPropertyLong in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <param name="szProperty">Property to be set.</param>
		/// <param name="nValue">Long value to be set to corresponding property.</param>
		[DllImport("JNIBridge.dll")]
		static extern void SetPropertyLong([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szProperty, [In]long nValue);

		/// <summary>
		/// This method calls the NewDeviceClass in the JNIBridge.dll.
		/// This method creates a new instance of the java object.
		/// </summary>
		/// <param name="szClassName">String representing the name of Class.</param>
		/// <returns>A object is created successfully.</returns>
		[DllImport("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr NewDeviceClass([In]string szClassName);

		/// <summary>
		/// This method calls the NewClassInstance in the JNIBridge.dll.
		/// </summary>
		/// <param name="szClassName">String representing the name of Class.</param>
		/// <param name="szConstructorSignature">String representing the constructor
		/// signature.</param>
		/// <param name="args">Array of arguments to be passed to create a new
		/// instance of a Java object using a constructor.</param>
		/// <returns>UIntPtr representing the class instance as an object.</returns>
		[DllImport("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr NewClassInstance([In]string szClassName,
			[In]string szConstructorSignature,
			[In][MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] args);

		/// <summary>
		/// This method calls the GetPropertyString in the JNIBridge.dll.
		/// This method call gets the string value property of the java object.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <param name="szProperty">Property to be used.</param>
		/// <param name="szValue">String value to be retrieved to corresponding
		/// property.</param>
		/// <param name="nSize">Size of the String value to be retrieved.</param>
		[DllImport ("JNIBridge.dll")]
		static extern void GetPropertyString([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szProperty, 
			[MarshalAs(UnmanagedType.LPStr), Out]System.Text.StringBuilder szValue, 
			[In]int nSize);

		/// <summary>
		/// This method calls the SetPropertyString in the JNIBridge.dll.
		/// This method call sets the string value property of the java object.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <param name="szProperty">Property to be set.</param>
		/// <param name="szValue">String value to be set to corresponding
		/// property.</param>
		[DllImport ("JNIBridge.dll")]
		static extern void SetPropertyString([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject,
			[In]string szProperty, 
			[In]string szValue);

		/// <summary>
		/// This method calls the CallVoidMethod in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <param name="mid">method ID.</param>
		/// <param name="jValues">Method arguments. </param>
		[DllImport ("JNIBridge.dll")]
		static extern void CallVoidMethod([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr mid, 
			[In][MarshalAs(UnmanagedType.LPArray)]JNI.jvalue[] jValues);

		/// <summary>
		/// This method calls the CallToStringMethod in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <returns>UIntPtr representing the String object.</returns>
		[DllImport ("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr CallToStringMethod([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject);

		/// <summary>
		/// This method calls the NewStringUTF in the JNIBridge.dll.
		/// </summary>
		/// <param name="szText">String to be passed to a java object method.</param>
		/// <returns>A java UTF formatted string object to be used to call
		/// java object method.</returns>
		[DllImport ("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr NewStringUTF([In]string szText);

		/// <summary>
		/// This method calls the NewString in the JNIBridge.dll.
		/// </summary>
		/// <param name="szText">String to be passed to a java object method.</param>
		/// <returns>A java string formatted string object to be used to call
		/// java object method.</returns>
		[DllImport ("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr NewString([In] [MarshalAs(UnmanagedType.BStr)] string szText);

		/// <summary>
		/// This method calls the DeleteLocalReference in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Object to be de-registered.</param>
		[DllImport ("JNIBridge.dll")]
		static extern void DeleteLocalReference([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject);

		/// <summary>
		/// This method calls the NewIntArray in the JNIBridge.dll.
		/// This is used to call the int arrays of the java object.
		/// </summary>
		/// <param name="nSize">Size of the int Array.</param>
		/// <returns>Integer array object reference to be used.</returns>
		[DllImport ("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr NewIntArray([In]int nSize);

		/// <summary>
		/// This method calls the NewByteArray in the JNIBridge.dll.
		/// This is used to call the byte arrays of the java object.
		/// </summary>
		/// <param name="nSize">Size of the byte Array.</param>
		/// <returns>Byte array object reference to be used.</returns>
		[DllImport ("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr NewByteArray([In]int nSize);

		/// <summary>
		/// This method calls the GetArrayLength in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Array object.</param>
		/// <returns>The count of elements in the data array.</returns>
		[DllImport ("JNIBridge.dll")]
		static extern int GetArrayLength([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject);

		/// <summary>
		/// This method calls the GetMethodID in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Object reference.</param>
		/// <param name="szMethod">Method that is to be fetched.</param>
		/// <param name="szDescriptor">Method signature.</param>
		/// <returns>MethodID of the method used.</returns>
		[DllImport ("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr GetMethodID([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szMethod,
			[In]string szDescriptor);

		/// <summary>
		/// This method calls the ExceptionOccurred in the JNIBridge.dll.
		/// </summary>
		/// <returns>Throwable handle reference, zero if no exception occurred.</returns>
		[DllImport ("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr ExceptionOccurred();

		/// <summary>
		/// This method calls the SetIntArrayRegion in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Integer array object reference.</param>
		/// <param name="nStart">Index of the first element to be copied.</param>
		/// <param name="nLength">Number of elements to be copied. </param>
		/// <param name="pBuffer">Integer array data to be copied.</param>
		[DllImport ("JNIBridge.dll")]
		static extern void SetIntArrayRegion([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]int nStart, [In]int nLength, [In][MarshalAs(UnmanagedType.LPArray)]int[] pBuffer);

		/// <summary>
		/// This method calls the SetByteArrayRegion in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Byte array object reference.</param>
		/// <param name="nStart">Index of the first element to be copied.</param>
		/// <param name="nLength">Number of elements to be copied. </param>
		/// <param name="pBuffer">Byte array data to be copied.</param>
		[DllImport ("JNIBridge.dll")]
		static extern void SetByteArrayRegion([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]int nStart, [In]int nLength, [In][MarshalAs(UnmanagedType.LPArray)]byte[] pBuffer);

		/// <summary>
		/// This method calls the NewObjectArray in the JNIBridge.dll.
		/// This is used to create an object array of the java object.
		/// </summary>
		/// <param name="nSize">Size of the object Array.</param>
		/// <param name="pElementType">Class of the array elements.</param>
		/// <param name="pInitializedClass">Initial value of the array elements.</param>
		/// <returns>Object array reference to be used.</returns>
		[DllImport ("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr NewObjectArray([In]int nSize, 
			[In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pElementType, 
			[In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pInitializedClass);

		/// <summary>
		/// This method calls the SetObjectArrayElement in the JNIBridge.dll.
		/// This is used to set the element of an object array of the java object.
		/// </summary>
		/// <param name="pObjectArray">Object Array.</param>
		/// <param name="nIndex">Index of element to be set.</param>
		/// <param name="pObject">New value to be set.</param>
		[DllImport ("JNIBridge.dll")]
		static extern void SetObjectArrayElement(
			[In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObjectArray, 
			[In]int nIndex, [In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject);

		/// <summary>
		/// This method calls the GetObjectArrayElement in the JNIBridge.dll.
		/// This is used to get the element of an object array of the java object.
		/// </summary>
		/// <param name="pObjectArray">Object Array.</param>
		/// <param name="nIndex">Index of element to get.</param>
		/// <returns>Element object reference to be used.</returns>
		[DllImport ("JNIBridge.dll")]
		[return: MarshalAs(UnmanagedType.SysUInt)]
		static extern UIntPtr GetObjectArrayElement(
			[In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObjectArray, 
			[In]int nIndex);

		/// <summary>
		/// This method calls the GetStringUTFChars in the JNIBridge.dll.
		/// This is used to get the string formatted UTF of
		/// a java object.
		/// </summary>
		/// <param name="pString">java object handle.</param>
		/// <param name="pMustRelease">flag set to true if caller
		/// should release resources once done. </param>
		/// <returns>String UTF representaion of the handle.</returns>
        [DllImport("JNIBridge.dll")]
		static extern IntPtr GetStringUTFChars([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pString,
			ref int pMustRelease);

		/// <summary>
		/// This method calls the GetIntArrayElements in the JNIBridge.dll.
		/// This is used to get the elements of an int array of
		/// a java object.
		/// </summary>
		/// <param name="pIntArry">java int array handle.</param>
		/// <param name="pMustRelease">flag set to true if caller
		/// should release resources once done. </param>
		/// <returns>Pointer to the array elements.</returns>
        [DllImport("JNIBridge.dll")]
		static extern IntPtr GetIntArrayElements([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pIntArry,
			ref int pMustRelease);

		/// <summary>
		/// This method calls the GetByteArrayElements in the JNIBridge.dll.
		/// This is used to get the elements of a byte array of
		/// a java object.
		/// </summary>
		/// <param name="pIntArry">java byte array handle.</param>
		/// <param name="pMustRelease">flag set to true if caller
		/// should release resources once done. </param>
		/// <returns>Pointer to the array elements.</returns>
        [DllImport("JNIBridge.dll")]
		static extern IntPtr GetByteArrayElements([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pIntArry, ref int pMustRelease);

		/// <summary>
		/// This method calls the ReleaseIntArrayElements in the JNIBridge.dll.
		/// This is used to release the elements of an int array of
		/// a java object.
		/// </summary>
		/// <param name="pArray">java int array handle.</param>
		/// <param name="pElements">Pointer to the array elements.</param>
		/// <param name="nMode">Release mode.</param>
        [DllImport("JNIBridge.dll")]
		static extern void ReleaseIntArrayElements([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pArray,
			IntPtr pElements,
			[In]int nMode);

		/// <summary>
		/// This method calls the ReleaseByteArrayElements in the JNIBridge.dll.
		/// This is used to release the elements of a byte array of
		/// a java object.
		/// </summary>
		/// <param name="pArray">java byte array handle.</param>
		/// <param name="pElements">Pointer to the array elements.</param>
		/// <param name="nMode">Release mode.</param>
        [DllImport("JNIBridge.dll")]
		static extern void ReleaseByteArrayElements([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pArray,
			IntPtr pElements,
			[In]int nMode);

		/// <summary>
		/// This method calls the ReleaseStringUTFChars in the JNIBridge.dll.
		/// This is used to release the string formatted UTF of
		/// a java object.
		/// </summary>
		/// <param name="pString">java object handle.</param>
		/// <param name="utf">String UTF representaion to be released.</param>
		[DllImport ("JNIBridge.dll")]
		static extern void ReleaseStringUTFChars([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pString, 
			[In]IntPtr utf);

		/// <summary>
		/// This method calls the SetDataEventJNIDelegate in the JNIBridge.dll.
		/// This is used to set the DataEventDelegate of
		/// a java object.
		/// </summary>
		/// <param name="pInnerObject">java object handle.</param>
		/// <param name="lpDelegate">DataEvent delegate to be used.</param>
		[DllImport ("JNIBridge.dll")]
		static extern void SetDataEventJNIDelegate([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pInnerObject, 
			[In] [MarshalAs(UnmanagedType.FunctionPtr)] DataEventJNIDelegate lpDelegate);

		/// <summary>
		/// This method calls the SetStatusUpdateEventJNIDelegate in the JNIBridge.dll.
		/// This is used to set the StatusUpdateEventDelegate of
		/// a java object.
		/// </summary>
		/// <param name="pInnerObject">java object handle.</param>
		/// <param name="lpDelegate">StatusUpdateEvent delegate to be used.</param>
		[DllImport ("JNIBridge.dll")]
		static extern void SetStatusUpdateEventJNIDelegate([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pInnerObject, 
			[In] [MarshalAs(UnmanagedType.FunctionPtr)] StatusUpdateEventJNIDelegate lpDelegate);

		/// <summary>
		/// This method calls the SetErrorEventJNIDelegate in the JNIBridge.dll.
		/// This is used to set the ErrorEventDelegate of
		/// a java object.
		/// </summary>
		/// <param name="pInnerObject">java object handle.</param>
		/// <param name="lpDelegate">ErrorEvent delegate to be used.</param>
		[DllImport("JNIBridge.dll")]
		static extern void SetErrorEventJNIDelegate([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pInnerObject, 
			[In] [MarshalAs(UnmanagedType.FunctionPtr)] ErrorEventJNIDelegate lpDelegate);

		/// <summary>
		/// This method calls the SetOutputCompleteEventJNIDelegate in the JNIBridge.dll.
		/// This is used to set the OutputCompleteEventDelegate of
		/// a java object.
		/// </summary>
		/// <param name="pInnerObject">java object handle.</param>
		/// <param name="lpDelegate">OutputCompleteEvent delegate to be used.</param>
		[DllImport("JNIBridge.dll")]
		static extern void SetOutputCompleteEventJNIDelegate([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pInnerObject, 
			[In] [MarshalAs(UnmanagedType.FunctionPtr)] OutputCompleteEventJNIDelegate lpDelegate);

	
		/// <summary>
		/// This method calls the SetDirectIOEventJNIDelegate in the JNIBridge.dll.
		/// This is used to set the DirectIOEventDelegate of
		/// a java object.
		/// </summary>
		/// <param name="pInnerObject">java object handle.</param>
		/// <param name="lpDelegate">DirectIOEvent delegate to be used.</param>
		[DllImport("JNIBridge.dll")]
		static extern void SetDirectIOEventJNIDelegate([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pInnerObject, 
			[In] [MarshalAs(UnmanagedType.FunctionPtr)] DirectIOEventJNIDelegate lpDelegate);

		/// <summary>
		/// This method calls the GetPropertyByteArrayLen in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Object handle.</param>
		/// <param name="szProperty">Property to be used.</param>
		/// <returns>Length of the byte array.</returns>
		[DllImport("JNIBridge.dll")]
		static extern int GetPropertyByteArrayLen([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szProperty);

		/// <summary>
		/// This method calls the GetPropertyByteArray in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Object handle.</param>
		/// <param name="szProperty">Property to be used.</param>
		/// <param name="pByte">byte array handle.</param>
		/// <param name="Size">length of the byte array returned from 
		/// GetPropertyByteArrayLen call.</param>
		[DllImport("JNIBridge.dll")]
		static extern void GetPropertyByteArray([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szProperty, [Out]byte[] pByte, [In]int Size);

		/// <summary>
		/// This method calls the GetPropertyIntArrayLen in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Object handle.</param>
		/// <param name="szProperty">Property to be used.</param>
		/// <returns>Length of the int array.</returns>
		[DllImport("JNIBridge.dll")]
		static extern int GetPropertyIntArrayLen([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szProperty);

		/// <summary>
		/// This method calls the GetPropertyIntArray in the JNIBridge.dll.
		/// </summary>
		/// <param name="pObject">Object handle.</param>
		/// <param name="szProperty">Property to be used.</param>
		/// <param name="pByte">int array handle.</param>
		/// <param name="Size">length of the int array returned from 
		/// GetPropertyIntArrayLen call.</param>
		[DllImport("JNIBridge.dll")]
		static extern void GetPropertyIntArray([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pObject, 
			[In]string szProperty, [Out]int[] pByte, [In]int Size);


		/// <summary>
		/// This method calls the GetStackTrace in the JNIBridge.dll.
		/// </summary>
		/// <param name="pThrowable">Throwable handle reference.</param>
		/// <param name="szValue">String for the StackTrace.</param>
		/// <param name="nSize">Length for the string to be allocated.</param>
		[DllImport("JNIBridge.dll")]
		static extern void GetStackTrace([In][MarshalAs(UnmanagedType.SysUInt)]UIntPtr pThrowable, 
			[MarshalAs(UnmanagedType.LPStr), Out]System.Text.StringBuilder szValue, [In]int nSize);

		/// <summary>
		/// Default constructor for a POSPrinter object.
		/// </summary>

		public POSPrinter() : base()
		{
		}

		/// <summary>
		/// The finalizer does nothing; the Java VM and object references are not released here.
		/// </summary>
		~POSPrinter()
		{
		}
		
		/// <summary>
		/// This method handles the directIO commands of the printer.
		/// Font download and font information commands convert between XML
		/// and Java objects, string buffer, byte array and driver specific
		/// commands are mapped to their service commands and all other
		/// commands are passed on to the base class.
		/// </summary>
		/// <param name="arg1">
		///  Command. 
		/// </param>
		/// <param name="arg2">
		///  Data. 
		/// </param>
		/// <param name="arg3">
		///  Object, an XML string for the font commands.
		/// </param>
		public override void directIO( int arg1, ref int[] arg2, ref object arg3 ) {
			switch(arg1) {
				// Both the download and the font size query build the same DirectIOFontInfo object
				// from XML, so they share one path and differ only by the command value passed to
				// Java.
				case (int)CommandConstants.PRINT_DOWNLOAD_FONT:
				case (int)CommandConstants.PRINT_QUERY_FONTSIZE:
					if(!downloadFont(arg1, arg2, arg3))
						throw new InvalidOperationException("downloadFont failed.");
					break;
				case (int)CommandConstants.PRINT_DOWNLOAD_DBCS:
					if(!downloadDBCSFont(arg1, arg2, arg3))
						throw new InvalidOperationException("downloadDBCSFont failed.");
					break;
				case (int)CommandConstants.PRINT_QUERY_FONTINFO:
					// The public query command is swapped for the internal one, so the Java
					// service never receives PRINT_QUERY_FONTINFO itself.
					arg1 = (int)CommandConstants.PRINT_QUERY_FONTINFO_INTERNAL;
					// The caller's data array is replaced by a single value before the query, and
					// because arg2 is passed by ref the caller sees this new array after the call.
					arg2 = new int[]{22};
					// arg3 goes in by ref because getFontInfo overwrites it with the XML string
					// describing the fonts and code pages; any object the caller passed in is
					// discarded.
					getFontInfo(arg1, arg2, ref arg3);
					break;
				case (int)CommandConstants.GS_WRITE_INTEGERARRAY:
					directIOWriteIntegerObj(arg1, arg2, arg3);
					break;
				case (int)CommandConstants.MD_GS_READ_STRINGBUFFER:
					directIOReadStringBuffer(arg1, arg2, ref arg3);
					break;
				case (int)CommandConstants.MD_GS_READWRITE_STRINGBUFFER:
					directIOReadWriteStringBuffer(arg1, arg2, ref arg3);
					break;
				case (int)CommandConstants.DRIVER_SPECIFIC_BYTEARRAY_WRITE:
					// Driver specific commands are renumbered to the service command values before
					// they reach the Java side; the caller's command value is not changed because
					// arg1 is passed by value.
					arg1 = (int)DriverSpecificCommands.MD_DRIVER_SPECIFIC_BYTEARRAY_WRITE;
					directIOWriteBytes(arg1, arg2, arg3);
					break;
				case (int)CommandConstants.DRIVER_SPECIFIC_BYTEARRAY_READ:
					arg1 = (int)DriverSpecificCommands.MD_DRIVER_SPECIFIC_BYTEARRAY_READ;
					directIOReadBytes(arg1, arg2, ref arg3);
					break;
				case (int)CommandConstants.DRIVER_SPECIFIC_INTEGER_SET_PROPERTY:
					arg1 = (int)DriverSpecificCommands.MD_DRIVER_SPECIFIC_INTEGER_SET_PROPERTY;
					// These property commands only need renumbering, so the base class does the
					// marshaling of the data and object arguments.
					base.directIO(arg1, ref arg2, ref arg3);
					break;
				case (int)CommandConstants.DRIVER_SPECIFIC_INTEGER_GET_PROPERTY:
					arg1 = (int)DriverSpecificCommands.MD_DRIVER_SPECIFIC_INTEGER_GET_PROPERTY;
					base.directIO(arg1, ref arg2, ref arg3);
					break;
				case (int)CommandConstants.DRIVER_SPECIFIC_INTEGER_GET_PROPERTY_STATIC:
					arg1 = (int)DriverSpecificCommands.MD_DRIVER_SPECIFIC_INTEGER_GET_PROPERTY_STATIC;
					base.directIO(arg1, ref arg2, ref arg3);
					break;
				case (int)CommandConstants.DRIVER_SPECIFIC_STRING_SET_PROPERTY:
					arg1 = (int)DriverSpecificCommands.MD_DRIVER_SPECIFIC_STRING_SET_PROPERTY;
					base.directIO(arg1, ref arg2, ref arg3);
					break;
				case (int)CommandConstants.DRIVER_SPECIFIC_STRING_GET_PROPERTY:
					arg1 = (int)DriverSpecificCommands.MD_DRIVER_SPECIFIC_STRING_GET_PROPERTY;
					base.directIO(arg1, ref arg2, ref arg3);
					break;
				// Any command not listed here goes to the base class unchanged.
				default:
					base.directIO(arg1, ref arg2, ref arg3);
					break;
			}
		}

		/// <summary>
		/// This method downloads the font and converts XML to a DirectIOFontInfo Java object.
		/// </summary>
		/// <param name="command"> command </param>
		/// <param name="data"> data </param>
		/// <param name="obj"> XML describing the font </param>
		unsafe protected bool downloadFont(int command, int[] data, object obj)
		{
			JNI.jvalue[] arg = new JNI.jvalue[3];
			UIntPtr fontInfo = new UIntPtr(null);

			// Any exception left pending by an earlier call is cleared, so the checks below only
			// report exceptions raised in this method.
			ClearException();

			arg[0].i = command;
			// Create int array and deal with it
			arg[1].l = NewIntArray(data.Length);
			// The Java array is created with data.Length elements, all copied into it.
			SetIntArrayRegion(arg[1].l, 0, data.Length, data);

			CDirectIOXMLConverter converter = new CDirectIOXMLConverter();
			DirectIOFontInfo dfi = null;
			// The converter reports the outcome as a string; anything other than "Success" is
			// treated as a failure and is written to the trace as the reason.
			string ret = converter.GetDirectIOFontInfoObject((string)obj, ref dfi);

			// The exact text "Success" is required; an XML string that cannot be converted returns
			// false without calling the Java service.
			if(ret == "Success")
			{
				JNI.jvalue[] args = new JNI.jvalue[3];

				args[0].i = dfi.Station;
				args[1].i = dfi.FontNumber;

				args[2].l = NewStringUTF(dfi.FileName);

				// The constructor signature must match the three arguments built above: two ints
				// for station and font number, then a Java string for the file name.
				fontInfo = NewClassInstance("com/ibm/jpos/services/sdiibmprinter/DirectIOFontInfo", "(IILjava/lang/String;)V", args);

				// The pending exception is read before the file name string is freed, so the check
				// covers the constructor call and not the cleanup call.
				UIntPtr errorCheck = ExceptionOccurred();
				// The Java file name string is only needed by the constructor and is freed on both
				// the success and the failure path.
				DeleteLocalReference(args[2].l);
				// On failure only the int array is freed here, because no font info object was
				// created yet.
				if(errorCheck.ToUInt64() != 0)
				{
					DeleteLocalReference(arg[1].l);
					handleException("downloadFont", errorCheck);
					return false;
				}

				// The new font info object is the third argument of the Java directIO call, which
				// takes it as a plain Object.
				arg[2].l = fontInfo;
			}
			else
			{
				DeleteLocalReference(arg[1].l);
				traceLogger.Write(TraceLevel.Error, "downloadFont", " - Problem converting xml to object: " + ret);
				return false;
			}

			traceLogger.Write(TraceLevel.Verbose, "downloadFont", "(" + arg[0].i + ", " + arg[1].l + ", " + arg[2].l + ")- Entry ");

			// The method ID is looked up on every call, and the descriptor must match
			// directIO(int, int[], Object) on the Java service.
			UIntPtr methodID = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
			CallVoidMethod(JNIObjectInstance, methodID, arg);

			// An exception thrown inside the Java directIO is checked here; both local references
			// are freed before it is handled so that none leak on the error path.
			UIntPtr error = ExceptionOccurred();
			if( error.ToUInt64() != 0 )
			{
				DeleteLocalReference(arg[1].l); 
				DeleteLocalReference(arg[2].l); 
				handleException("downloadFont", error);
				return false;
			}
	
			// Local references made on this thread are freed as soon as the call returns, so
			// repeated downloads do not build up references.
			DeleteLocalReference(arg[1].l); 
			DeleteLocalReference(arg[2].l); 
			// The exit trace prints handles that were freed just above; they are shown only for
			// matching entry and exit lines.
			traceLogger.Write(TraceLevel.Verbose, "downloadFont", 
				"(" + arg[0].i + ", " + arg[1].l + ", " + arg[2].l + ")- Exit ");
			return true;
		}

		
		/// <summary>
		/// This method downloads the DBCS font and converts XML to a DBCSFontInfo Java object.
		/// </summary>
		unsafe protected bool downloadDBCSFont(int command, int[] data, object obj)
		{
			JNI.jvalue[] arg = new JNI.jvalue[3];
			UIntPtr fontInfo = new UIntPtr(null);

			// This read of a pending exception is overwritten further down before it is used, so
			// only ClearException here affects behaviour.
			UIntPtr errorCheck = ExceptionOccurred();
			// Any exception left pending by an earlier call is cleared, so the checks below only
			// report exceptions raised in this method.
			ClearException();

			arg[0].i = command;
			// Create int array and deal with it
			arg[1].l = NewIntArray(data.Length);
			// The Java array is created with data.Length elements, all copied into it.
			SetIntArrayRegion(arg[1].l, 0, data.Length, data);

			CDirectIOXMLConverter converter = new CDirectIOXMLConverter();
			DBCSFontInfo dfi = null;
			string ret = converter.GetDBCSFontInfoObject((string)obj, ref dfi);

			if(ret == "Success")
			{
				JNI.jvalue[] args = new JNI.jvalue[1];

				args[0].l = NewStringUTF(dfi.fileName);

				// The DBCS font object's constructor takes only the file name string, so one
				// argument is built.
				fontInfo = NewClassInstance("com/ibm/jpos/services/sdiibmprinter/DBCSFontInfo", "(Ljava/lang/String;)V", args);

				errorCheck = ExceptionOccurred();
				DeleteLocalReference(args[0].l);
				if(errorCheck.ToUInt64() != 0)
				{
					DeleteLocalReference(arg[1].l);
					handleException("downloadDBCSFont", errorCheck);
					return false;
				}

				// The new DBCS font info object is the third argument of the Java directIO call.
				arg[2].l = fontInfo;
			}
			else
			{
				DeleteLocalReference(arg[1].l);
				traceLogger.Write(TraceLevel.Error, "downloadDBCSFont", 
					" - Problem converting xml to object: " + ret);
				return false;
			}

			traceLogger.Write(TraceLevel.Verbose, "downloadDBCSFont", "(" + arg[0].i + 
				", " + arg[1].l + ", " + arg[2].l + ")- Entry ");
			UIntPtr methodID = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
			CallVoidMethod(JNIObjectInstance, methodID, arg);

			// Both local references are freed before the exception is handled, so the error path
			// does not leak them.
			errorCheck = ExceptionOccurred();
			if( errorCheck.ToUInt64() != 0 )
			{
				DeleteLocalReference(arg[1].l); 
				DeleteLocalReference(arg[2].l); 
				handleException("downloadDBCSFont", errorCheck);
				return false;
			}
	
			DeleteLocalReference(arg[1].l); 
			DeleteLocalReference(arg[2].l); 
			traceLogger.Write(TraceLevel.Verbose, "downloadDBCSFont", 
				"(" + arg[0].i + ", " + arg[1].l + ", " + arg[2].l + ")- Exit ");
			return true;
		}

		unsafe protected bool getFontInfo(int command, int[] data, ref object obj)
		{
			// Any exception left pending by an earlier call is cleared, so the checks below only
			// report exceptions raised in this method.
			ClearException();
			UIntPtr printGetDirectIOFontInfoPtr = new UIntPtr(null);
			JNI.jvalue[] arg = new JNI.jvalue[3];
			int nArrayLen = 0;
			byte DBCSCodePage;
			byte MatrixImpactCodePage;
			byte[] MatrixUDThermalCodePage1;
			byte[] MatrixUDThermalCodePage2;
			byte[] MatrixUDThermalCodePage3;
			byte[] MatrixUDThermalCodePage4;
			byte[] MatrixUDImpactCodePage1;
			byte[] MatrixUDImpactCodePage2;
			int DBCSAddressVector1;
			int DBCSAddressVector2;
			int DBCSAddressVector3;

			arg[0].i = command;
			// Create int array and deal with it
			arg[1].l = NewIntArray(data.Length);
			// The Java array has data.Length elements, and all of data is copied into it.
			SetIntArrayRegion(arg[1].l, 0, data.Length, data);
			// The Java service fills this empty result object during the directIO call, and its
			// properties are read back afterwards.
			printGetDirectIOFontInfoPtr = NewDeviceClass("com/ibm/jpos/services/sdiibmprinter/PrintGetDirectIOFontInfo");
			arg[2].l = printGetDirectIOFontInfoPtr;

			traceLogger.Write(TraceLevel.Verbose, "getFontInfo", "(" + arg[0].i + ", " + arg[1].l + ", " + arg[2].l + ")- Entry ");
			UIntPtr methodID = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
			CallVoidMethod(JNIObjectInstance, methodID, arg);

			UIntPtr errorCheck = ExceptionOccurred();
			if( errorCheck.ToUInt64() != 0 )
			{
				DeleteLocalReference(arg[1].l); 
				DeleteLocalReference(arg[2].l); 
				handleException("getFontInfo", errorCheck);
				return false;
			}
			// Each array property is read in two steps, length first and then the elements into a
			// buffer of that length; a length of zero gives an empty array.
			nArrayLen = GetPropertyIntArrayLen( arg[2].l, "ReceiptCharacterSet" );

			int[] ReceiptCharacterSet = new int[nArrayLen];
			GetPropertyIntArray( arg[2].l, "ReceiptCharacterSet", ReceiptCharacterSet, nArrayLen );
			nArrayLen = GetPropertyIntArrayLen( arg[2].l, "SlipCharacterSet" );

			int[] SlipCharacterSet = new int[nArrayLen];
			GetPropertyIntArray( arg[2].l, "SlipCharacterSet", SlipCharacterSet, nArrayLen );

			// Single byte and int properties are read directly, with no length query.
			DBCSCodePage = GetPropertyByte( arg[2].l, "DBCSCodePage" );
			MatrixImpactCodePage = GetPropertyByte( arg[2].l, "MatrixImpactCodePage" );

			nArrayLen = GetPropertyByteArrayLen( arg[2].l, "MatrixUDThermalCodePage1") ;
			MatrixUDThermalCodePage1 = new byte[ nArrayLen ];
			GetPropertyByteArray( arg[2].l, "MatrixUDThermalCodePage1", MatrixUDThermalCodePage1, nArrayLen );

			nArrayLen = GetPropertyByteArrayLen( arg[2].l, "MatrixUDThermalCodePage2");
			MatrixUDThermalCodePage2 = new byte[ nArrayLen ];
			GetPropertyByteArray( arg[2].l, "MatrixUDThermalCodePage2", MatrixUDThermalCodePage2, nArrayLen );

			nArrayLen = GetPropertyByteArrayLen( arg[2].l, "MatrixUDThermalCodePage3" );
			MatrixUDThermalCodePage3 = new byte[ nArrayLen ];
			GetPropertyByteArray( arg[2].l, "MatrixUDThermalCodePage3", MatrixUDThermalCodePage3, nArrayLen );
	
			nArrayLen = GetPropertyByteArrayLen( arg[2].l, "MatrixUDThermalCodePage4" );
			MatrixUDThermalCodePage4 = new byte[ nArrayLen ];
			GetPropertyByteArray( arg[2].l, "MatrixUDThermalCodePage4", MatrixUDThermalCodePage4, nArrayLen );

			nArrayLen = GetPropertyByteArrayLen( arg[2].l, "MatrixUDImpactCodePage1" );
			MatrixUDImpactCodePage1 = new byte[ nArrayLen ];
			GetPropertyByteArray( arg[2].l, "MatrixUDImpactCodePage1", MatrixUDImpactCodePage1, nArrayLen );
	
			nArrayLen = GetPropertyByteArrayLen( arg[2].l, "MatrixUDImpactCodePage2" );
			MatrixUDImpactCodePage2 = new byte[ nArrayLen ];
			GetPropertyByteArray( arg[2].l, "MatrixUDImpactCodePage2", MatrixUDImpactCodePage2, nArrayLen );

			DBCSAddressVector1 = GetPropertyInt( arg[2].l, "DBCSAddressVector1" );

			DBCSAddressVector2 = GetPropertyInt( arg[2].l, "DBCSAddressVector2" );

			DBCSAddressVector3 = GetPropertyInt( arg[2].l, "DBCSAddressVector3" );

			// All values read from the Java object are turned into one XML string, which becomes
			// the result the caller receives.
			CDirectIOXMLConverter converter = new CDirectIOXMLConverter();
			string sReturn = converter.GetPrintGetDirectIOFontInfoXML(
				ReceiptCharacterSet,
				SlipCharacterSet,
				DBCSCodePage,
				MatrixImpactCodePage,
				MatrixUDThermalCodePage1,
				MatrixUDThermalCodePage2,
				MatrixUDThermalCodePage3,
				MatrixUDThermalCodePage4,
				MatrixUDImpactCodePage1,
				MatrixUDImpactCodePage2,
				DBCSAddressVector1,
				DBCSAddressVector2,
				DBCSAddressVector3 );

			// The result replaces the caller's object only on success; when Java throws, obj is
			// left as it was and false is returned.
			obj = sReturn;
			// The result object stays alive until every property has been read, and is freed only
			// after that.
			DeleteLocalReference(arg[1].l); 
			DeleteLocalReference(arg[2].l); 
			traceLogger.Write(TraceLevel.Verbose, "getFontInfo",
				"(" + arg[0].i + ", " + arg[1].l + ", " + arg[2].l + ")- Exit ");
			return true;
		}

	} //class
}

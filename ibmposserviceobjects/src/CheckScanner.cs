/*
 * Declares a check scanner service object that inherits its behaviour from CheckScannerBase and
 * binds, through platform invoke, to entry points of the native JNIBridge.dll that host a Java
 * virtual machine. The imports cover starting and destroying the VM, locating classes and creating
 * instances, and reading and writing named typed properties on Java objects. They also build, fill
 * and read Java arrays and strings, call methods, check and clear pending Java exceptions, and
 * register managed callbacks for data, status update, error, output complete and direct IO events.
 * Java objects, classes and method IDs cross the boundary as opaque UIntPtr handles, and the
 * constructor and finalizer have empty bodies.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security;
using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.events;

namespace ibm.pos.serviceobjects
{    
    /// <summary>
    /// Adds no public members beyond those of CheckScannerBase; its own additions are the private
    /// native imports.
    /// </summary>
    public class CheckScanner : CheckScannerBase
    {
        #region "DllImports"
        /// <summary>
        /// No CharSet is given on these imports, so every String parameter is marshalled as an ANSI
        /// char pointer and every bool as a four-byte Win32 BOOL, and the native exports must use
        /// matching types. Starting the VM takes a class path and a library path and reports
        /// success as a bool.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "InitializeJVM")]
        private static extern bool InitializeJVM([In] String ClassPath, [In] String LibraryPath);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "DestroyJavaVM")]
        private static extern bool DestroyJavaVM();

        /// <summary>
        /// Together with ExceptionCheck, this follows the JNI rule that after a call into Java a
        /// pending exception must be detected and cleared before most other JNI functions may be
        /// called.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "ClearException")]
        private static extern void ClearException();

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "ExceptionCheck")]
        private static extern bool ExceptionCheck();

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "FindClass")]
        private static extern UIntPtr FindClass ([In] String szClassName);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetObjectClass")]
        private static extern UIntPtr GetObjectClass ([In] UIntPtr pObject);

        /// <summary>
        /// Each accessor names a field of a Java object by string, and choosing the accessor fixes
        /// the marshalled width: Byte is one byte, Int32 four bytes, Int64 eight bytes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetPropertyBool")]
        private static extern bool GetPropertyBool ([In] UIntPtr pObject , [In] String szProperty);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "SetPropertyBool")]
        private static extern void SetPropertyBool ([In] UIntPtr pObject , [In] String szProperty, [In] Boolean bValue);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByte")]
        private static extern Byte GetPropertyByte ([In] UIntPtr pObject , [In] String szProperty);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetPropertyInt")]
        private static extern Int32 GetPropertyInt ([In] UIntPtr pObject , [In] String szProperty);
    			
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetPropertyLong")]
        private static extern Int64 GetPropertyLong ([In] UIntPtr pObject, [In] String szProperty);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "SetPropertyInt")]
        private static extern void SetPropertyInt ([In] UIntPtr pObject , [In] String szProperty , Int32 nValue);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "SetPropertyLong")]
        private static extern void SetPropertyLong([In] UIntPtr pObject, [In] String szProperty, Int64 nValue);

        /// <summary>
        /// Only a class name is taken here, while NewClassInstance also takes a JNI constructor
        /// signature and a jvalue array. That array goes across as a C array pointer with one
        /// element per argument, in the order the signature lists them; for example "(I)V" expects
        /// one jvalue carrying an int.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "NewDeviceClass")]
        private static extern UIntPtr NewDeviceClass([In] String szClassName);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "NewClassInstance")]
        private static extern UIntPtr NewClassInstance([In] String szClassName, [In] String szConstructorSignature, [In, MarshalAs(UnmanagedType.LPArray)] jvalue[] args);

        /// <summary>
        /// The caller allocates the StringBuilder and passes its capacity as nSize, and the
        /// marshaller copies the native ANSI text back into it after the call. The builder
        /// therefore needs room for the longest expected value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetPropertyString")]
        private static extern void GetPropertyString ([In] UIntPtr pObject , [In] String szProperty, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] Int32 nSize);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "SetPropertyString")]
        private static extern void SetPropertyString ([In] UIntPtr pObject , [In] String szProperty, [In] String szValue);

        /// <summary>
        /// The method ID comes from GetMethodID, which takes a class handle such as one from
        /// GetObjectClass, the method name and its JNI descriptor. Arguments are passed as a jvalue
        /// array in the same way as for NewClassInstance.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "CallVoidMethod")]
        private static extern void CallVoidMethod([In] UIntPtr pObject, [In] UIntPtr mid, [In, MarshalAs(UnmanagedType.LPArray)] jvalue[] jValues);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "CallToStringMethod")]
        private static extern UIntPtr CallToStringMethod([In] UIntPtr pObject);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "NewStringUTF")]
        private static extern UIntPtr NewStringUTF([In] String szText);

        /// <summary>
        /// Releases local references produced by calls such as NewStringUTF, FindClass and the
        /// array constructors, since JNI gives a native frame only a limited capacity for local
        /// references.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "DeleteLocalReference")]
        private static extern void DeleteLocalReference([In] UIntPtr pObject);

        /// <summary>
        /// The new array has nSize elements, and SetIntArrayRegion or SetByteArrayRegion then
        /// copies nLength managed values into it starting at index nStart.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "NewIntArray")]
        private static extern UIntPtr NewIntArray([In] Int32 nSize);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "NewByteArray")]
        private static extern UIntPtr NewByteArray([In] Int32 nSize);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetArrayLength")]
        private static extern Int32 GetArrayLength([In] UIntPtr pObject);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetMethodID")]
        private static extern UIntPtr GetMethodID([In] UIntPtr pObject, [In] String szMethod, [In] String szDescriptor);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "ExceptionOccurred")]
        private static extern UIntPtr ExceptionOccurred();

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "SetIntArrayRegion")]
        private static extern void SetIntArrayRegion([In] UIntPtr pObject, [In] Int32 nStart, [In] Int32 nLength, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] pBuffer);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "SetByteArrayRegion")]
        private static extern void SetByteArrayRegion([In] UIntPtr pObject, [In] Int32 nStart, [In] Int32 nLength, [In, MarshalAs(UnmanagedType.LPArray)] Byte[] pBuffer);

        /// <summary>
        /// Takes a length, an element class and an initial element, in the JNI order; the resulting
        /// array is written and read one element at a time by index.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "NewObjectArray")]
        private static extern UIntPtr NewObjectArray([In] Int32 nSize, [In] UIntPtr pElementType, [In]UIntPtr pInitializedClass);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "SetObjectArrayElement")]
        private static extern void SetObjectArrayElement([In] UIntPtr pObjectArray, [In] Int32 nIndex, [In] UIntPtr pObject);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetObjectArrayElement")]
        private static extern UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray, [In] Int32 nIndex);

        /// <summary>
        /// Each pointer returned by a Get...Chars or Get...Elements call goes back through the
        /// matching Release call together with the same string or array handle. The mustRelease
        /// value is passed by reference so the native side can write a flag into it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetStringUTFChars")]
        private static extern IntPtr GetStringUTFChars ([In] UIntPtr pString, ref Int32 mustRelease);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetIntArrayElements")]
        private static extern IntPtr GetIntArrayElements ([In] UIntPtr pIntArry, ref Int32 mustRelease);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetByteArrayElements")]
        private static extern IntPtr GetByteArrayElements([In] UIntPtr pIntArry, ref Int32 mustRelease);

        /// <summary>
        /// nMode is passed through as the JNI release mode, which decides whether changes made in
        /// the element buffer are copied back to the Java array.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "ReleaseIntArrayElements")]
        private static extern void ReleaseIntArrayElements ([In] UIntPtr pArray , IntPtr pElements , [In] Int32 nMode);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "ReleaseByteArrayElements")]
        private static extern void ReleaseByteArrayElements([In] UIntPtr pArray, IntPtr pElements, [In] Int32 nMode);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "ReleaseStringUTFChars")]
        private static extern void ReleaseStringUTFChars ([In] UIntPtr pString,[In] IntPtr utf);

        /// <summary>
        /// FunctionPtr marshalling hands native code a pointer to a thunk for the delegate, but the
        /// marshaller does not keep the delegate alive. A caller must therefore hold its own
        /// reference for as long as the native side may call it, or the garbage collector may
        /// reclaim it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "SetDataEventJNIDelegate")]
        private static extern void SetDataEventJNIDelegate([In]UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] DataEventJNIDelegate lpDelegate);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "SetStatusUpdateEventJNIDelegate")]
        private static extern void SetStatusUpdateEventJNIDelegate([In]UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] StatusUpdateEventJNIDelegate lpDelegate);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "SetErrorEventJNIDelegate")]
        private static extern void SetErrorEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] ErrorEventJNIDelegate lpDelegate);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "SetOutputCompleteEventJNIDelegate")]
        private static extern void SetOutputCompleteEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] OutputCompleteEventJNIDelegate lpDelegate);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "SetDirectIOEventJNIDelegate")]
        private static extern void SetDirectIOEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] DirectIOEventJNIDelegate lpDelegate);

        /// <summary>
        /// Array properties are read in two steps: the Len call gives the element count, the caller
        /// allocates a managed array of that length, and the fill call then copies Size elements
        /// into it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByteArrayLen")]
        private static extern Int32 GetPropertyByteArrayLen([In] UIntPtr pObject, [In] String szProperty);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByteArray")]
        private static extern void GetPropertyByteArray([In] UIntPtr pObject, [In] String szProperty, [Out] Byte[] pByte, [In] Int32 Size);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetPropertyIntArrayLen")]
        private static extern Int32 GetPropertyIntArrayLen([In] UIntPtr pObject, [In] String szProperty);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetPropertyIntArray")]
        private static extern void GetPropertyIntArray([In] UIntPtr pObject, [In] String szProperty, [Out] Int32[] pByte, [In] Int32 Size);

        /// <summary>
        /// Writes the stack trace of a Java throwable, such as the handle from ExceptionOccurred,
        /// as ANSI text into a caller-sized StringBuilder, in the same way as GetPropertyString.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll", EntryPoint = "GetStackTrace")]
        private static extern void GetStackTrace([In] UIntPtr pThrowable,
                                                 [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue,
                                                 [In] Int32 nSize);
        #endregion
        
        /// <summary>
        /// Does no setup of its own beyond the base constructor, which runs first.
        /// </summary>
        public CheckScanner()
        {
        }
        
        /// <summary>
        /// Runs no cleanup of its own, though declaring a finalizer still sends each instance
        /// through the finalization queue before its memory is reclaimed.
        /// </summary>
        ~CheckScanner()
        {
        }
    }
}

/*
 * Declares, inside the CashDrawer service object, the native entry points of JNIBridge.dll, which
 * expose a hosted Java VM through JNI-style calls. Java classes, objects, strings and arrays cross
 * the boundary as opaque UIntPtr handles: one call returns a handle, and later calls take it as
 * input, so FindClass or NewClassInstance results feed GetPropertyInt or CallVoidMethod. Strings
 * and arrays are read with a size-then-fill or get-then-release pairing. Event callbacks are
 * registered as managed delegates marshaled to function pointers. The constructor and finalizer
 * have empty bodies, so the class itself holds no handles.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using PJC = ibm.pos.serviceobjects.JNI;
using PJE = ibm.pos.serviceobjects.events.JNI;

namespace ibm.pos.serviceobjects
{
    /// <summary>
    /// Every member declared here is a private static extern import, apart from the empty
    /// constructor and finalizer.
    /// </summary>
    public class CashDrawer : CashDrawerBase
    {
        #region JNI Library Methods

        /// <summary>
        /// In JNI no class lookup or object call can work until a VM exists, so this comes before
        /// the other imports are used. Both paths go across as ANSI null-terminated strings, and
        /// the bool result uses the default 4-byte Win32 BOOL marshaling.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "InitializeJVM")]
        private static extern bool InitializeJVM([MarshalAs(UnmanagedType.LPStr), In] string ClassPath, [MarshalAs(UnmanagedType.LPStr), In] string LibraryPath);

        [DllImport("JNIBridge.dll", EntryPoint = "DestroyJavaVM")]
        private static extern bool DestroyJavaVM();

        [DllImport("JNIBridge.dll", EntryPoint = "ClearException")]
        private static extern void ClearException();

        [DllImport("JNIBridge.dll", EntryPoint = "ExceptionCheck")]
        private static extern bool ExceptionCheck();

        [DllImport("JNIBridge.dll", EntryPoint = "FindClass")]
        private static extern UIntPtr FindClass([MarshalAs(UnmanagedType.LPStr), In] string szClassName);

        [DllImport("JNIBridge.dll", EntryPoint = "GetObjectClass")]
        private static extern UIntPtr GetObjectClass([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyBool")]
        private static extern bool GetPropertyBool([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyBool")]
        private static extern void SetPropertyBool([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty, [MarshalAs(UnmanagedType.Bool), In] bool bValue);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByte")]
        private static extern byte GetPropertyByte([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyInt")]
        private static extern int GetPropertyInt([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyLong")]
        private static extern long GetPropertyLong([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyInt")]
        private static extern void SetPropertyInt([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty, [MarshalAs(UnmanagedType.I4), In] int nValue);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyLong")]
        private static extern void SetPropertyLong([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty, [MarshalAs(UnmanagedType.I8), In] long nValue);

        [DllImport("JNIBridge.dll", EntryPoint = "NewDeviceClass")]
        private static extern UIntPtr NewDeviceClass([MarshalAs(UnmanagedType.LPStr), In] string szClassName);

        /// <summary>
        /// The constructor signature uses JNI descriptor syntax, and args holds one jvalue per
        /// parameter in order. For example "(ILjava/lang/String;)V" takes two jvalues: an int, and
        /// a string handle made by NewStringUTF.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "NewClassInstance")]
        private static extern UIntPtr NewClassInstance([MarshalAs(UnmanagedType.LPStr), In] string szClassName, [MarshalAs(UnmanagedType.LPStr), In] string szConstructorSignature, [In, MarshalAs(UnmanagedType.LPArray)] PJC.jvalue[] args);

        /// <summary>
        /// The native side writes into the caller's StringBuilder, so its capacity must be set
        /// beforehand and passed as nSize. A new StringBuilder(256) with nSize 256 leaves room for
        /// at most 255 characters plus the terminator.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyString")]
        private static extern void GetPropertyString([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty, [MarshalAs(UnmanagedType.LPStr), Out] StringBuilder szValue, [MarshalAs(UnmanagedType.I4), In] int nSize);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyString")]
        private static extern void SetPropertyString([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty, [MarshalAs(UnmanagedType.LPStr), In] string szValue);

        /// <summary>
        /// mid is a method handle from GetMethodID, and jValues must match that method's descriptor
        /// in count and order.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "CallVoidMethod")]
        private static extern void CallVoidMethod([In] UIntPtr pObject, [In] UIntPtr mid, [In, MarshalAs(UnmanagedType.LPArray)] PJC.jvalue[] jValues);

        [DllImport("JNIBridge.dll", EntryPoint = "CallToStringMethod")]
        private static extern UIntPtr CallToStringMethod([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "NewStringUTF")]
        private static extern UIntPtr NewStringUTF([MarshalAs(UnmanagedType.LPStr), In] string szText);

        /// <summary>
        /// A JNI local reference stays alive until it is deleted or the native frame returns.
        /// Handles from NewStringUTF, NewIntArray or GetObjectArrayElement that are created
        /// repeatedly need freeing here so the local-reference table does not fill.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "DeleteLocalReference")]
        private static extern void DeleteLocalReference([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "NewIntArray")]
        private static extern UIntPtr NewIntArray([MarshalAs(UnmanagedType.I4), In] int nSize);

        [DllImport("JNIBridge.dll", EntryPoint = "NewByteArray")]
        private static extern UIntPtr NewByteArray([MarshalAs(UnmanagedType.I4), In] int nSize);

        [DllImport("JNIBridge.dll", EntryPoint = "GetArrayLength")]
        private static extern int GetArrayLength([In] UIntPtr pObject);

        /// <summary>
        /// In JNI the first argument is a class handle, from FindClass or GetObjectClass.
        /// szDescriptor gives parameter and return types, such as "(Ljava/lang/String;)V" for a
        /// method that takes a string and returns void.
        /// </summary>
        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "GetMethodID")]
        private static extern UIntPtr GetMethodID([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szMethod, [MarshalAs(UnmanagedType.LPStr), In] string szDescriptor);

        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "ExceptionOccurred")]
        private static extern UIntPtr ExceptionOccurred();

        /// <summary>
        /// Copies nLength ints from pBuffer into the Java array, starting at index nStart. After
        /// NewIntArray(3), the call SetIntArrayRegion(arr, 0, 3, buf) fills all three slots, so buf
        /// needs at least three elements.
        /// </summary>
        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "SetIntArrayRegion")]
        private static extern void SetIntArrayRegion([In] UIntPtr pObject, [MarshalAs(UnmanagedType.I4), In] int nStart, [MarshalAs(UnmanagedType.I4), In] int nLength, [MarshalAs(UnmanagedType.LPArray), In] int[] pBuffer);

        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "SetByteArrayRegion")]
        private static extern void SetByteArrayRegion([In] UIntPtr pObject, [MarshalAs(UnmanagedType.I4), In] int nStart, [MarshalAs(UnmanagedType.I4), In] int nLength, [MarshalAs(UnmanagedType.LPArray), In] byte[] pBuffer);

        /// <summary>
        /// Following JNI, this takes the array length, the element class handle and the value
        /// placed in every slot at creation.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "NewObjectArray")]
        private static extern UIntPtr NewObjectArray([MarshalAs(UnmanagedType.I4), In] int nSize, [In] UIntPtr pElementType, [In] UIntPtr pInitializedClass);

        [DllImport("JNIBridge.dll", EntryPoint = "SetObjectArrayElement")]
        private static extern void SetObjectArrayElement([In] UIntPtr pObjectArray, [MarshalAs(UnmanagedType.I4), In] int nIndex, [In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "GetObjectArrayElement")]
        private static extern UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray, [MarshalAs(UnmanagedType.I4), In] int nIndex);

        /// <summary>
        /// The returned pointer refers to native modified-UTF-8 bytes, not a managed string. In JNI
        /// it must be handed back to ReleaseStringUTFChars with the same string handle. mustRelease
        /// receives the flag through the ref parameter.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetStringUTFChars")]
        private static extern IntPtr GetStringUTFChars([In] UIntPtr pString, ref int mustRelease);

        [DllImport("JNIBridge.dll", EntryPoint = "GetIntArrayElements")]
        private static extern IntPtr GetIntArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

        [DllImport("JNIBridge.dll", EntryPoint = "GetByteArrayElements")]
        private static extern IntPtr GetByteArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

        /// <summary>
        /// Standard JNI modes are 0, which copies changes back and frees the buffer; JNI_COMMIT,
        /// which copies back without freeing; and JNI_ABORT, which frees without copying. Each
        /// GetIntArrayElements pointer needs one final release.
        /// </summary>
        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "ReleaseIntArrayElements")]
        private static extern void ReleaseIntArrayElements([In] UIntPtr pArray, IntPtr pElements, [MarshalAs(UnmanagedType.I4), In] int nMode);

        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "ReleaseByteArrayElements")]
        private static extern void ReleaseByteArrayElements([In] UIntPtr pArray, IntPtr pElements, [MarshalAs(UnmanagedType.I4), In] int nMode);

        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "ReleaseStringUTFChars")]
        private static extern void ReleaseStringUTFChars([In] UIntPtr pString, [In] IntPtr utf);

        #endregion

        #region Private Methods

        /// <summary>
        /// The delegate becomes a raw function pointer held by native code. The managed delegate
        /// must therefore stay referenced for as long as events can arrive, or the garbage
        /// collector may reclaim it while the pointer is still in use.
        /// </summary>
        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "SetDataEventJNIDelegate")]
        private static extern void SetDataEventJNIDelegate([In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr), In] PJE.DataEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "SetStatusUpdateEventJNIDelegate")]
        private static extern void SetStatusUpdateEventJNIDelegate([In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr), In] PJE.StatusUpdateEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "SetErrorEventJNIDelegate")]
        private static extern void SetErrorEventJNIDelegate([In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr), In] PJE.ErrorEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "SetOutputCompleteEventJNIDelegate")]
        private static extern void SetOutputCompleteEventJNIDelegate([In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr), In] PJE.OutputCompleteEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "SetDirectIOEventJNIDelegate")]
        private static extern void SetDirectIOEventJNIDelegate([In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr), In] PJE.DirectIOEventJNIDelegate lpDelegate);

        #endregion

        #region Get СByteArray & CIntArray functions

        /// <summary>
        /// The length call comes before the fill call. If it returns 5, the caller allocates new
        /// byte[5] and passes it with Size 5 to GetPropertyByteArray, which writes into that array.
        /// </summary>
        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "GetPropertyByteArrayLen")]
        private static extern int GetPropertyByteArrayLen([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty);

        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "GetPropertyByteArray")]
        private static extern void GetPropertyByteArray([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty, [MarshalAs(UnmanagedType.LPArray), Out] byte[] pByte, [MarshalAs(UnmanagedType.I4), In] int Size);

        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "GetPropertyIntArrayLen")]
        private static extern int GetPropertyIntArrayLen([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty);

        /// <summary>
        /// This follows the same pattern as the byte array: GetPropertyIntArrayLen gives the count
        /// for allocating the int array and for Size.
        /// </summary>
        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "GetPropertyIntArray")]
        private static extern void GetPropertyIntArray([In] UIntPtr pObject, [MarshalAs(UnmanagedType.LPStr), In] string szProperty, [MarshalAs(UnmanagedType.LPArray), Out] int[] pByte, [MarshalAs(UnmanagedType.I4), In] int Size);

        #endregion

        #region Get STAKTRACE for exceptions

        /// <summary>
        /// pThrowable is the handle returned by ExceptionOccurred. The text is written into the
        /// caller's StringBuilder, so the same capacity-then-nSize rule as GetPropertyString
        /// applies.
        /// </summary>
        [DllImport("JNIBridge.dll", CharSet = CharSet.Ansi, EntryPoint = "GetStackTrace")]
        private static extern void GetStackTrace([In] UIntPtr pThrowable, [MarshalAs(UnmanagedType.LPStr), Out] StringBuilder szValue, [MarshalAs(UnmanagedType.I4), In] int nSize);

        #endregion

        /// <summary>
        /// Does no setup, so no VM is started and no handle is created when an instance is made.
        /// </summary>
        public CashDrawer()
        {
        }

        /// <summary>
        /// The body is empty, so finalization releases no Java references or VM resources.
        /// </summary>
        ~CashDrawer()
        {
        }
    }
}

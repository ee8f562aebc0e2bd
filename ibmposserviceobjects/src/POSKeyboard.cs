/*
 * Gives a POS keyboard class, derived from POSKeyboardBase, the same set of private static
 * bindings into JNIBridge.dll. Native objects and method ids are carried as opaque UIntPtr
 * handles. Buffers returned by the native side come back as IntPtr and must be handed back to the
 * matching Release entry point. The constructor and finalizer add nothing to what the base class
 * does.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ibm.pos.serviceobjects.events.JNI;

namespace ibm.pos.serviceobjects
{
    /// <summary>
    /// No members are overridden here, so an instance behaves as POSKeyboardBase does. The bindings
    /// are usable only from inside this class.
    /// </summary>
    public class POSKeyboard : POSKeyboardBase
    {
        /// <summary>
        /// The strings default to ANSI marshaling, and the bool result is read as a 4-byte BOOL
        /// where any nonzero value means true.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "InitializeJVM")]
        private static extern bool InitializeJVM([In] string ClassPath, [In] string LibraryPath);

        [DllImport("JNIBridge.dll", EntryPoint = "DestroyJavaVM")]
        private static extern bool DestroyJavaVM();

        [DllImport("JNIBridge.dll", EntryPoint = "ClearException")]
        private static extern void ClearException();

        [DllImport("JNIBridge.dll", EntryPoint = "ExceptionCheck")]
        private static extern bool ExceptionCheck();

        [DllImport("JNIBridge.dll", EntryPoint = "FindClass")]
        private static extern UIntPtr FindClass([In] string szClassName);

        /// <summary>
        /// Takes an object handle and returns another opaque handle. Handles of this kind are what
        /// GetMethodID takes as its first argument.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetObjectClass")]
        private static extern UIntPtr GetObjectClass([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyBool")]
        private static extern bool GetPropertyBool([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyBool")]
        private static extern void SetPropertyBool([In] UIntPtr pObject, [In] string szProperty, [In] bool bValue);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByte")]
        private static extern byte GetPropertyByte([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyInt")]
        private static extern int GetPropertyInt([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyLong")]
        private static extern long GetPropertyLong([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyInt")]
        private static extern void SetPropertyInt([In] UIntPtr pObject, [In] string szProperty, int nValue);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyLong")]
        private static extern void SetPropertyLong([In] UIntPtr pObject, [In] string szProperty, long nValue);

        [DllImport("JNIBridge.dll", EntryPoint = "NewDeviceClass")]
        private static extern UIntPtr NewDeviceClass([In] string szClassName);

        /// <summary>
        /// The jvalue array is passed as a pointer to contiguous elements, and a null array arrives
        /// as a null pointer.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "NewClassInstance")]
        private static extern UIntPtr NewClassInstance([In] string szClassName, [In] string szConstructorSignature, [In] [MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] args);

        /// <summary>
        /// The capacity of the StringBuilder and nSize must agree, because the native side writes
        /// straight into the builder's buffer. For example, a capacity of 128 goes with an nSize of
        /// 128.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyString")]
        private static extern void GetPropertyString([In] UIntPtr pObject, [In] string szProperty, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyString")]
        private static extern void SetPropertyString([In] UIntPtr pObject, [In] string szProperty, [In] string szValue);

        /// <summary>
        /// The mid argument is a handle that GetMethodID returns, and jValues follows the same
        /// marshaling as in NewClassInstance.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "CallVoidMethod")]
        private static extern void CallVoidMethod([In] UIntPtr pObject, [In] UIntPtr mid, [In, MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] jValues);

        [DllImport("JNIBridge.dll", EntryPoint = "CallToStringMethod")]
        private static extern UIntPtr CallToStringMethod([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "NewStringUTF")]
        private static extern UIntPtr NewStringUTF([In] string szText);

        [DllImport("JNIBridge.dll", EntryPoint = "DeleteLocalReference")]
        private static extern void DeleteLocalReference([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "NewIntArray")]
        private static extern UIntPtr NewIntArray([In] int nSize);

        [DllImport("JNIBridge.dll", EntryPoint = "NewByteArray")]
        private static extern UIntPtr NewByteArray([In] int nSize);

        [DllImport("JNIBridge.dll", EntryPoint = "GetArrayLength")]
        private static extern int GetArrayLength([In] UIntPtr pObject);

        /// <summary>
        /// The method name and descriptor strings are marshaled as ANSI. The UIntPtr result is what
        /// CallVoidMethod takes as mid.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetMethodID")]
        private static extern UIntPtr GetMethodID([In] UIntPtr pObject, [In] string szMethod, [In] string szDescriptor);

        [DllImport("JNIBridge.dll", EntryPoint = "ExceptionOccurred")]
        private static extern UIntPtr ExceptionOccurred();

        [DllImport("JNIBridge.dll", EntryPoint = "SetIntArrayRegion")]
        private static extern void SetIntArrayRegion([In] UIntPtr pObject, [In] int nStart, [In] int nLength, [In, MarshalAs(UnmanagedType.LPArray)] int[] pBuffer);

        /// <summary>
        /// The byte[] is pinned only while the call runs, so the native code must finish reading it
        /// before returning.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "SetByteArrayRegion")]
        private static extern void SetByteArrayRegion([In] UIntPtr pObject, [In] int nStart, [In] int nLength, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pBuffer);

        [DllImport("JNIBridge.dll", EntryPoint = "NewObjectArray")]
        private static extern UIntPtr NewObjectArray([In] int nSize, [In] UIntPtr pElementType, [In] UIntPtr pInitializedClass);

        [DllImport("JNIBridge.dll", EntryPoint = "SetObjectArrayElement")]
        private static extern void SetObjectArrayElement([In] UIntPtr pObjectArray, [In] int nIndex, [In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "GetObjectArrayElement")]
        private static extern UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray, [In] int nIndex);

        /// <summary>
        /// Writes a flag back through mustRelease and returns a raw character pointer. That pointer
        /// goes to ReleaseStringUTFChars together with the same string handle.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetStringUTFChars")]
        private static extern IntPtr GetStringUTFChars([In] UIntPtr pString, ref int mustRelease);

        [DllImport("JNIBridge.dll", EntryPoint = "GetIntArrayElements")]
        private static extern IntPtr GetIntArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

        /// <summary>
        /// Returns a pointer into the elements of the byte array. ReleaseByteArrayElements takes
        /// that pointer along with the same array handle and a mode value.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetByteArrayElements")]
        private static extern IntPtr GetByteArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

        [DllImport("JNIBridge.dll", EntryPoint = "ReleaseIntArrayElements")]
        private static extern void ReleaseIntArrayElements([In] UIntPtr pArray, System.IntPtr pElements, [In] int nMode);

        [DllImport("JNIBridge.dll", EntryPoint = "ReleaseByteArrayElements")]
        private static extern void ReleaseByteArrayElements([In] UIntPtr pArray, System.IntPtr pElements, [In] int nMode);

        [DllImport("JNIBridge.dll", EntryPoint = "ReleaseStringUTFChars")]
        private static extern void ReleaseStringUTFChars([In] UIntPtr pString, [In] IntPtr utf);

        /// <summary>
        /// Native code receives only a function pointer, which does not keep the delegate alive.
        /// The caller must hold a managed reference to the delegate for as long as events can be
        /// delivered.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "SetDataEventJNIDelegate")]
        private static extern void SetDataEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] DataEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "SetStatusUpdateEventJNIDelegate")]
        private static extern void SetStatusUpdateEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] StatusUpdateEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "SetErrorEventJNIDelegate")]
        private static extern void SetErrorEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] ErrorEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "SetOutputCompleteEventJNIDelegate")]
        private static extern void SetOutputCompleteEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] OutputCompleteEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "SetDirectIOEventJNIDelegate")]
        private static extern void SetDirectIOEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] DirectIOEventJNIDelegate lpDelegate);

        /// <summary>
        /// Read this length first and allocate a byte[] of exactly that size. Then pass the array
        /// and its size to GetPropertyByteArray: a length of 8 gives new byte[8] with Size 8.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByteArrayLen")]
        private static extern int GetPropertyByteArrayLen([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByteArray")]
        private static extern void GetPropertyByteArray([In] UIntPtr pObject, [In] string szProperty, [Out] byte[] pByte, [In] int Size);

        /// <summary>
        /// Sizes the int[] for GetPropertyIntArray, using the same length-then-fill order as the
        /// byte array pair.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyIntArrayLen")]
        private static extern int GetPropertyIntArrayLen([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyIntArray")]
        private static extern void GetPropertyIntArray([In] UIntPtr pObject, [In] string szProperty, [Out] int[] pByte, [In] int Size);

        /// <summary>
        /// Takes a handle like the one ExceptionOccurred returns and fills a StringBuilder that
        /// must already have nSize capacity.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetStackTrace")]
        private static extern void GetStackTrace([In] UIntPtr pThrowable, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);

        /// <summary>
        /// Only the base constructor runs, so all initialization comes from POSKeyboardBase.
        /// </summary>
        public POSKeyboard() : base()
        {
        }

        /// <summary>
        /// An empty finalizer still makes every instance pass through the finalization queue before
        /// it is collected.
        /// </summary>
        ~POSKeyboard()
        {
        }
    }
}

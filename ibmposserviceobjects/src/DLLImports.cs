/*
 * Declares the JNIBridge.dll entry points that derived classes use to reach a Java virtual
 * machine. Java objects and method IDs come back as pointer-sized UIntPtr handles and are passed
 * into later calls. JposEntries shows the usual order: look up a method ID, call the method, then
 * poll ExceptionOccurred, clear the exception and delete the local reference it returned.
 */
using System;
using ibm.pos.serviceobjects.JNI;
using System.Runtime.InteropServices;

namespace ibm.pos.serviceobjects
{
    /// <summary>
    /// Members are protected static, so derived classes such as JposEntries call them without an
    /// instance. The class holds no state.
    /// </summary>
    public class DLLImports
    {
        [DllImportAttribute("JNIBridge.dll", EntryPoint = "NewDeviceClass")]
        [return: MarshalAsAttribute(UnmanagedType.SysUInt)]
        protected static extern UIntPtr NewDeviceClass([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPStr)] string szClassName);

        [DllImportAttribute("JNIBridge.dll", EntryPoint = "NewStringUTF")]
        [return: MarshalAsAttribute(UnmanagedType.SysUInt)]
        protected static extern UIntPtr NewStringUTF([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPStr)] string szText);

        /// <summary>
        /// pObject is an object handle, not a class handle. szDescriptor is a JNI type signature,
        /// such as "()V" for a method that takes no arguments and returns void.
        /// </summary>
        [DllImportAttribute("JNIBridge.dll", EntryPoint = "GetMethodID")]
        [return: MarshalAsAttribute(UnmanagedType.SysUInt)]
        protected static extern UIntPtr GetMethodID([InAttribute()] [MarshalAsAttribute(UnmanagedType.SysUInt)] UIntPtr pObject, [InAttribute()] [MarshalAsAttribute(UnmanagedType.LPStr)] string szMethod, [InAttribute()] [MarshalAsAttribute(UnmanagedType.LPStr)] string szDescriptor);

        /// <summary>
        /// Unlike GetMethodID, this takes the class by its slash-separated name, such as
        /// "jpos/loader/JposServiceLoader".
        /// </summary>
        [DllImportAttribute("JNIBridge.dll", EntryPoint = "GetStaticMethodID")]
        [return: MarshalAsAttribute(UnmanagedType.SysUInt)]
        protected static extern UIntPtr GetStaticMethodID([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPStr)] string szClassName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.LPStr)] string szMethod, [InAttribute()] [MarshalAsAttribute(UnmanagedType.LPStr)] string szDescriptor);

        /// <summary>
        /// mid comes from GetMethodID on the same object. jValues carries the arguments in order
        /// and is an empty array when the method takes none.
        /// </summary>
        [DllImportAttribute("JNIBridge.dll", EntryPoint = "CallVoidMethod")]
        protected static extern void CallVoidMethod([InAttribute()] [MarshalAsAttribute(UnmanagedType.SysUInt)] UIntPtr pObject, [InAttribute()] [MarshalAsAttribute(UnmanagedType.SysUInt)] UIntPtr mid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray)] jvalue[] jValues);

        /// <summary>
        /// The class is named by string here as well, so the mid passed in should come from
        /// GetStaticMethodID with the same szClassName.
        /// </summary>
        [DllImportAttribute("JNIBridge.dll", EntryPoint = "CallStaticObjectMethod")]
        [return: MarshalAsAttribute(UnmanagedType.SysUInt)]
        protected static extern UIntPtr CallStaticObjectMethod([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPStr)] string szClassName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.SysUInt)] UIntPtr mid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray)] jvalue[] jValues);
        
        /// <summary>
        /// A result of UIntPtr.Zero means no Java exception is pending. A non-zero result is a
        /// reference that the caller clears with ClearException and then frees with
        /// DeleteLocalReference.
        /// </summary>
        [DllImportAttribute("JNIBridge.dll", EntryPoint = "ExceptionOccurred")]
        [return: MarshalAsAttribute(UnmanagedType.SysUInt)]
        protected static extern UIntPtr ExceptionOccurred();

        [DllImportAttribute("JNIBridge.dll", EntryPoint = "ClearException")]
        protected static extern void ClearException();

        [DllImportAttribute("JNIBridge.dll", EntryPoint = "DeleteLocalReference")]
        protected static extern void DeleteLocalReference([InAttribute()] [MarshalAsAttribute(UnmanagedType.SysUInt)] UIntPtr pObject);

        /// <summary>
        /// Returns the named property of the object at pObject as a 32-bit integer.
        /// </summary>
        [DllImportAttribute("JNIBridge.dll", EntryPoint = "GetPropertyInt")]
        protected static extern Int32 GetPropertyInt([InAttribute()] [MarshalAsAttribute(UnmanagedType.SysUInt)] UIntPtr pObject, [InAttribute()] [MarshalAsAttribute(UnmanagedType.LPStr)] string szProperty);

        /// <summary>
        /// SizeParamIndex 5 points at intSize, so the marshaller takes strArg's length from it.
        /// </summary>
        [DllImportAttribute("JNIBridge.dll", EntryPoint = "CallVoidMethodStringArray")]
        protected static extern void CallVoidMethodStringArray([InAttribute()] [MarshalAsAttribute(UnmanagedType.SysUInt)] UIntPtr pObject, [InAttribute()] [MarshalAsAttribute(UnmanagedType.SysUInt)] UIntPtr mid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray)] jvalue[] jValues, [InAttribute()] [MarshalAs(UnmanagedType.LPArray,ArraySubType= UnmanagedType.LPStr,SizeParamIndex=5)] string[] strArg, [In][MarshalAs(UnmanagedType.LPArray)]Int32[] intPos, [In]Int32 intSize );
    }
}

/*
 * Asks the Java service loader for its manager object and calls reloadEntryRegistry on it through
 * the inherited JNIBridge imports, writing trace messages as it goes.
 */
using System;
using ibm.pos.serviceobjects.JNI;
using System.Diagnostics;

namespace ibm.pos.serviceobjects
{
    /// <summary>
    /// This class does the Jpos sertvice manager (Setup utility) related calls to JVM
    /// </summary>
    public class JposEntries : DLLImports
    {

        /// <summary>
        /// Finds the service manager class.
        /// Handle the exception if class is not found.
        /// </summary>
        public static void ReloadEntryRegistry(SOTraceLogger traceLogger)
        {
            // Java class names use slashes, which is the form that JNI lookups expect.
            string javaClassName = "jpos/loader/JposServiceLoader";
            string methodToInvoked = "reloadEntryRegistry";
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, javaClassName, string.Format("({0}) - Entry ...", methodToInvoked));
            }

            // Neither getManager nor reloadEntryRegistry takes Java arguments, so one empty array
            // serves both calls.
            jvalue[] jargs = new jvalue[0];
            try
            {
                UIntPtr pMethod = GetStaticMethodID(javaClassName, "getManager", "()Ljpos/loader/JposServiceManager;");

                // The returned handle is the manager instance, and reloadEntryRegistry is looked
                // up on that object next.
                UIntPtr pObject = CallStaticObjectMethod(javaClassName, pMethod, jargs);

                pMethod = UIntPtr.Zero;
                pMethod = GetMethodID(pObject, methodToInvoked, "()V");

                CallVoidMethod(pObject, pMethod, jargs);
                // A Java exception does not raise a .NET exception, so it has to be polled here,
                // cleared and its reference freed.
                UIntPtr pException = ExceptionOccurred();
                if (pException != UIntPtr.Zero)
                {
                    traceLogger.Write(TraceLevel.Verbose, javaClassName, string.Format("An Exception has occurred at JNI Call " + methodToInvoked));
                    ClearException();
                    DeleteLocalReference(pException);
                }
                else
                    traceLogger.Write(TraceLevel.Verbose, javaClassName, "An Exception has occurred at JNI Call " + methodToInvoked);
            }
            catch (Exception exp)
            {
                // Only .NET exceptions from the interop calls reach this handler, for example a
                // DllNotFoundException when JNIBridge.dll cannot be loaded.
                if (traceLogger.isActive())
                    traceLogger.WriteException(TraceLevel.Verbose, javaClassName, exp);
            }
        }


    }
}

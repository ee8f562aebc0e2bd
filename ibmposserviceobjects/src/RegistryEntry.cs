/*
 * Static helpers read string, DWORD, binary and boolean values from a named subkey under
 * HKEY_LOCAL_MACHINE. The string and binary readers catch any failure, log it through the shared
 * static tracelogger when it is active, and return String.Empty or null instead. The DWORD reader
 * lets exceptions reach its caller. The boolean reader is built on the string reader, so a failed
 * read there becomes false.
 */
using System;
using System.Diagnostics;

using Microsoft.Win32;

namespace ibm.pos.serviceobjects
{
    public class RegistryEntry
    {
        /// <summary>
        /// Shared by all callers and must be assigned before any string or binary read fails,
        /// because the catch blocks call isActive on it.
        /// </summary>
        public static SOTraceLogger tracelogger;

        public static String ReadRegistryStringValue(string registryPath, string registryKeyName)
        {
            try
            {
                RegistryKey hklm = Registry.LocalMachine;
                RegistryKey sd = hklm.OpenSubKey(registryPath);
                // A missing subkey leaves sd null, and a missing value makes GetValue return null;
                // either way the dereference throws and control goes to the catch, giving
                // String.Empty.
                String result = sd.GetValue(registryKeyName).ToString();
                return result;
            }
            catch (Exception e)
            {
                if (tracelogger.isActive())
                {
                    tracelogger.Write(TraceLevel.Error, "ReadRegistryStringValue", registryPath + "\\" + registryKeyName + " can't be read from Windows Registry!");
                    tracelogger.Write(TraceLevel.Error, "ReadRegistryStringValue", String.Format("Exception Type: {0} - Message: {1}", e.GetType().ToString(), e.Message));
                }
            }
            return String.Empty;
        }

        public static int ReadRegistryDWORDValue(string registryPath, string registryKeyName)
        {
            RegistryKey hklm = Registry.LocalMachine;
            RegistryKey sd = hklm.OpenSubKey(registryPath);
            // No try here: a missing subkey or value throws to the caller, and a value that is not
            // a boxed int throws InvalidCastException.
            return (int)sd.GetValue(registryKeyName);
        }

        public static byte[] ReadRegistryBinaryValue(string registryPath, string registryKeyName)
        {
            try
            {
                RegistryKey hklm = Registry.LocalMachine;
                RegistryKey sd = hklm.OpenSubKey(registryPath);
                return (byte[])sd.GetValue(registryKeyName);
            }
            catch (Exception e)
            {
                if (tracelogger.isActive())
                {
                    tracelogger.Write(TraceLevel.Error, "ReadRegistryBinaryValue", registryPath + "\\" + registryKeyName + " can't be read from Windows Registry!");
                    tracelogger.Write(TraceLevel.Error, "ReadRegistryBinaryValue", String.Format("Exception Type: {0} - Message: {1}", e.GetType().ToString(), e.Message));
                }
            }
            return null;
        }

        public static Boolean ReadRegistryBooleanValue(string registryPath, string registryKeyName)
        {
            String targetLog = string.Empty;
            Boolean booleanValue = false;
            try
            {
                targetLog = ReadRegistryStringValue(registryPath, registryKeyName);
                // Convert.ToBoolean accepts only "True" or "False" in any case, so "true" gives
                // true, while "1" or the String.Empty from a failed read throws FormatException
                // and leaves false.
                booleanValue = Convert.ToBoolean(targetLog);
            }
            catch (Exception)
            {
            }

            return booleanValue;
        }
    }
}

/*
 * Copies the OPOS settings for one device from the Windows registry into the JCL registry on the
 * Java side. The JCL store is reached through JNI calls on a Java helper class, using members
 * inherited from DLLImports. WindowsRegistryToJCLRegistry first stores the category, logical name,
 * registry key and property prefix in static fields. It then runs the routine for that device
 * category, and finally the serial-port copy that every category gets. Each routine hands registry
 * value names to the set/delete helpers, which read HKLM, may translate the value, build the
 * property name and call setStringProperty, setIntProperty, setBooleanProperty or removeProperty.
 * A missing value skips its write, and a Java exception is logged and cleared so the next property
 * can still be written.
 */
using System;

using Microsoft.Win32;
using System.IO;

// IBM OPOS for .NET Service Object Trace Logger
using SOLogger = ibm.pos.serviceobjects.SOTraceLogger;

// IBM OPOS for .NET JNI Consumer
using JNI = ibm.pos.serviceobjects.JNI;

namespace ibm.pos.serviceobjects
{
	/// <summary>
	/// Holds only static members. Every helper reads the static fields filled by InitializeVars, so
	/// WindowsRegistryToJCLRegistry must run that step before any helper is called. The JNI members
	/// NewDeviceClass, GetMethodID, CallVoidMethodStringArray, ExceptionOccurred, ClearException,
	/// DeleteLocalReference and NewStringUTF are called unqualified and are not declared in this
	/// class, so they come from the DLLImports base.
	/// </summary>
	public class OPOSRegistryEntries : DLLImports
	{
        /// <summary>
        /// One registry key handle shared by all helpers. Each reading helper assigns a newly
        /// opened key here, and every helper closes whatever it holds on exit, so the handle lives
        /// only for the duration of one helper call.
        /// </summary>
        private static RegistryKey registryEntry = null;
        /// <summary>
        /// Replaced on each WindowsRegistryToJCLRegistry call, and used without a null check by
        /// every other method, so those methods may run only after the entry method has stored a
        /// non-null logger.
        /// </summary>
        private static SOTraceLogger traceLogger = null;

        /// <summary>
        /// Full HKLM subkey path of the current device, built by InitializeVars from REGISTRY_PATH,
        /// the category and the logical name. Device values are read from this key, and the sub-key
        /// helpers append a further "\name" to it.
        /// </summary>
        private static string deviceKey = String.Empty;
        private static string    deviceCategory = String.Empty;
        private static string    deviceLogicalName = String.Empty;
        /// <summary>
        /// Java class handed to NewDeviceClass before each JNI call; InitializeVars sets it to
        /// JAVAPOS_REGISTRY_CLASS.
        /// </summary>
        private static string    javaPOSJCLRegistryClass = String.Empty;
        /// <summary>
        /// Prefix added to property names when a helper is asked for the full path. It is the
        /// JAVAPOS_PROPERTIES_PATH constant followed by the category and a trailing dot.
        /// </summary>
        private static string    javaPOSPropertiesPath = String.Empty;
		// Registry Entries (it is ready to add more if needed)

		private enum Devices {POSPrinter, MICR, POSKeyboard, Keylock, MSR, LineDisplay};
        /// <summary>
        /// The trailing backslash lets InitializeVars append "&lt;category&gt;\&lt;logical
        /// name&gt;" directly.
        /// </summary>
        private const string REGISTRY_PATH = @"Software\OLEForRetail\ServiceOPOS\";
        /// <summary>
        /// Root of the keyboard indirection keys; InitializeRegistryPOSKeyboardLights appends a
        /// "SS-PP-DD" name to it.
        /// </summary>
        private const string REGISTRY_INDIRECTION_PATH = @"Software\OLEForRetail\ServiceInfo\IBM\";

        /// <summary>
        /// Written with slashes, as JNI expects for class names, not with the dots of Java source.
        /// </summary>
        private const string JAVAPOS_REGISTRY_CLASS   = "com/ibm/posj/util/JclHelper";
        /// <summary>
        /// Ends with a dot so that InitializeVars can append the category and one more dot, which
        /// gives full property names such as "com.ibm.jpos.sdi.config.MSR.&lt;name&gt;".
        /// </summary>
        private const string JAVAPOS_PROPERTIES_PATH = "com.ibm.jpos.sdi.config.";

		/// <summary>
		/// Entry point for copying one device's registry settings into the JCL registry. With a
		/// null logger it only writes a System.Diagnostics.Trace message and returns, because every
		/// later step logs through traceLogger. With an empty category or logical name it logs
		/// "Incomplete params" and copies nothing.
		/// </summary>
		public static void WindowsRegistryToJCLRegistry(string devCategory, string devLogicalName, SOTraceLogger soTraceLogger)
		{
 			// Nothing below can run without a logger, because the field is dereferenced
 			// unconditionally, so the method bails out before touching any state.
 			if (soTraceLogger == null)
			{
                System.Diagnostics.Trace.Write("WindowsRegistryToJCLRegistry() received a soTraceLogger=null parameter");
				return;
			}

			traceLogger = soTraceLogger;

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "WindowsRegistryToJCLRegistry", "() - Entry...");
			}
					
			// Both names are needed, since together they form the registry key and the property
			// prefix, and the logical name is the first argument of every JNI call.
			if (! (String.IsNullOrEmpty(devCategory)) && 
                ! (String.IsNullOrEmpty(devLogicalName)) )
			{
				// Must come before the switch and the RS232 copy, because deviceKey,
				// deviceCategory and javaPOSPropertiesPath are read from the static fields that
				// this call sets.
				InitializeVars(devCategory, devLogicalName, soTraceLogger);

				// The category must match one of the six Devices names exactly, with case
				// counting. Any other text makes Enum.Parse throw ArgumentException, which is not
				// caught in this method, so the RS232 copy is skipped as well.
				switch ((Devices)Enum.Parse(typeof(Devices), deviceCategory))
				{
				  case Devices.POSPrinter:
					InitializeRegistryPOSPrinter();
					break;
				  case Devices.MICR:
					InitializeRegistryMICR();
					break;
				  case Devices.POSKeyboard:
					InitializeRegistryPOSKeyboard(deviceKey);
					break;
				  case Devices.Keylock:
					InitializeRegistryKeyLock(deviceKey);
					break;
				  case Devices.MSR:
					InitializeRegistryMSR(deviceKey);
					break;
				  case Devices.LineDisplay:
					InitializeRegistryLineDisplay(deviceKey);
					break;
				}
				// Runs for every recognised category after its device-specific values, so the
				// serial-port properties are copied even for devices that have no RS232 entries;
				// missing values are just skipped by the helper.
				InitializeRS232RegistrySettings();
			}
			else
			{
			    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "WindowsRegistryToJCLRegistry", "Incomplete params");
			}

			if (traceLogger.isActive())
			{
			    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "WindowsRegistryToJCLRegistry", "() - Exit");
			}
		}

		/// <summary>
		/// Copies three serial settings under bare property names, because the false argument drops
		/// the category prefix. "baudRate" keeps its name, "comPort" becomes "portName" and
		/// "controlFlow" becomes "flowControl". Because setStringJCLRegistry compares the registry
		/// name with "ComPort" ignoring case, a comPort value of "3" is written as portName =
		/// "COM3".
		/// </summary>
		private static void InitializeRS232RegistrySettings()
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRS232RegistrySettings", "() - Entry ...");
			}

			// "baudRate";
			setStringJCLRegistry("baudRate", false);

			// "comPort" = "portName";
			setStringJCLRegistry("comPort", "portName", false);

			// "controlFlow" =  "flowControl"
			setStringJCLRegistry("controlFlow", "flowControl", false);

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRS232RegistrySettings", "() - Exit");
			}
		}

		/// <summary>
		/// Stores the inputs and the derived key and prefix in the static fields. For category
		/// "MSR" and logical name "Msr1", deviceKey becomes
		/// "Software\OLEForRetail\ServiceOPOS\MSR\Msr1" and the property prefix becomes
		/// "com.ibm.jpos.sdi.config.MSR.".
		/// </summary>
		private static void InitializeVars(string devCategory, string devLogicalName, SOTraceLogger soTraceLogger)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeVars", "() - Entry ...");
			}

            deviceCategory      = devCategory;
            deviceLogicalName   = devLogicalName;
            traceLogger         = soTraceLogger;
            // Hands the same logger to the RegistryEntry helper class, whose static Read* methods
            // are used by the keyboard, keylock and line display routines.
            RegistryEntry.tracelogger = soTraceLogger;
			deviceKey           = String.Format("{0}{1}\\{2}", OPOSRegistryEntries.REGISTRY_PATH, deviceCategory, deviceLogicalName);
			javaPOSJCLRegistryClass = JAVAPOS_REGISTRY_CLASS ;
			javaPOSPropertiesPath    = String.Format("{0}{1}.", JAVAPOS_PROPERTIES_PATH, deviceCategory);

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeVars", "() - Exit");
			}
		}

		/// <summary>
		/// Copies the printer values. The PDF417 entries and the font and spacing flags are copied
		/// as strings under prefixed names equal to their registry names, with no parsing.
		/// CapRec2Color is mapped rather than copied: only a value equal to "Y" (case ignored)
		/// writes the bare integer property colorMode = 2, and any other value writes nothing. The
		/// TranslateCharacter subkey is copied one value at a time.
		/// </summary>
		private static void InitializeRegistryPOSPrinter()
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSPrinter", "() - Entry ...");
			}

			// String Entries
			setStringJCLRegistry("PDF417ECCLevel");
			// Copies the value named by the argument to a property with the same name plus the
			// category prefix, and only when that value exists.
			setStringJCLRegistry("PDF417AspectHeight");
			setStringJCLRegistry("PDF417AspectWidth");
			setStringJCLRegistry("PDF417Truncation");
			// Integer Registry Values and Translation to Mapped Values;
			setIntegerJCLRegistry("CapRec2Color", "Y", "colorMode", 2, false);
			// Boolean Entries
			setStringJCLRegistry("ProportionalFontFixedWidth");
			// These flags are passed on as the registry's own text, not as Java booleans.
			setStringJCLRegistry("DoubleHighAndDoubleWideIsQuad");
			setStringJCLRegistry("DefaultLargeFont");
			setStringJCLRegistry("Default8LPI");
			setStringJCLRegistry("DocAdvance");
			// SubKey (any value) TranslateCharacter
			setSubKeyValuesToString("TranslateCharacter");

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSPrinter", "() - Exit");
			}
		}

		/// <summary>
		/// Copies two MICR values under prefixed names; the registry entry ExceptionFile is renamed
		/// to oposExceptionTableFile on the Java side.
		/// </summary>
		private static void InitializeRegistryMICR()
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryMICR", "() - Entry ...");
			}

			// Renames the property only; the registry value name read from deviceKey is still
			// ExceptionFile.
			setStringJCLRegistry("ExceptionFile", "oposExceptionTableFile");
			setStringJCLRegistry("MinMicrSignalLevel");

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryMICR", "() - Exit");
			}
		}

		/// <summary>
		/// The parameter hides the field of the same name, but callers pass the field, so both
		/// refer to the same key.
		/// </summary>
		private static void InitializeRegistryPOSKeyboard(string deviceKey)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboard", "() - Entry ...");
			}

			// Lights and trap keys are written first, then the key mapping; the two halves read
			// separate registry values and do not depend on each other.
			InitializeRegistryPOSKeyboardLights(deviceKey);
			InitializeRegistryPOSKeyboardMapping(deviceKey);

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboard", "() - Exit");
			}
		}

		/// <summary>
		/// Finds where the lock-key settings live, reads them, and writes the three light states, a
		/// TrapKeys mask and Typematic. When slot, port and device numbers are all present, the
		/// settings come from an indirection key under ServiceInfo\IBM instead of the device key.
		/// </summary>
		private static void InitializeRegistryPOSKeyboardLights(string deviceKey)
		{
			// Windows Registry Entries 
            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardLights", "() - Entry ...");
            }

			// These three reads are outside the try below, so their results must be non-null
			// strings for the Length checks that follow.
			string registryEntrySlotNumber   = RegistryEntry.ReadRegistryStringValue(deviceKey, "SlotNumber");
            string registryEntryPortNumber   = RegistryEntry.ReadRegistryStringValue(deviceKey, "PortNumber");
            string registryEntryDeviceNumber = RegistryEntry.ReadRegistryStringValue(deviceKey, "DeviceNumber");

			// Pads single digits to two characters so that the three numbers can form the fixed
			// "SS-PP-DD" key name; a one-digit value "5" becomes "05".
			if (1 == registryEntrySlotNumber.Length)
			{
                registryEntrySlotNumber = "0" + registryEntrySlotNumber;  
			}
			if (1 == registryEntryPortNumber.Length )
			{
                registryEntryPortNumber = "0" + registryEntryPortNumber;  
			}
			if (1 == registryEntryDeviceNumber.Length )
			{
                registryEntryDeviceNumber = "0" + registryEntryDeviceNumber;  
			}
			string updatedDeviceKey;
            // Indirection is used only when all three numbers are exactly two characters after
            // padding. An empty or longer value falls back to the device key itself.
            if (registryEntrySlotNumber.Length == 2 && registryEntryPortNumber.Length == 2 && registryEntryDeviceNumber.Length == 2)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardLights", string.Format("Registry Indirection detected using Slot : {0} - Port : {1} - Device : {2}", registryEntrySlotNumber, registryEntryPortNumber, registryEntryDeviceNumber));
				}

                // With slot "5", port "12" and device "3", the key becomes
                // "Software\OLEForRetail\ServiceInfo\IBM\05-12-03".
                updatedDeviceKey = string.Format(@"{0}{1}-{2}-{3}", REGISTRY_INDIRECTION_PATH, registryEntrySlotNumber, registryEntryPortNumber, registryEntryDeviceNumber);
			}
			else
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardLights", string.Format("Registry Indirection was NOT detected, values are Slot:{0}, Port:{1}, Device:{2}", registryEntrySlotNumber, registryEntryPortNumber, registryEntryDeviceNumber));
				}
                updatedDeviceKey = deviceKey;
			}

            // Any failure while reading the seven boolean values skips all five JCL writes below,
            // not just the failing one, and is only logged.
            try
            {
                bool   registryEntryNumlockEnabled = RegistryEntry.ReadRegistryBooleanValue  (updatedDeviceKey, "NumlockEnabled");
                // TrapKeys is a bit mask of lock keys that are not enabled: 1 for NumLock and 2
                // for ScrollLock. With both disabled the mask is 1 + 2 = 3, and with both enabled
                // it stays 0.
                int    translateTrapKeys         = 0;
                if (!registryEntryNumlockEnabled)
                {
                    translateTrapKeys =translateTrapKeys + 1;
                }

                bool   numlockOn = RegistryEntry.ReadRegistryBooleanValue(updatedDeviceKey, "NumlockOn");
                // The light states are passed to the Java side as the strings "true" and "false",
                // not as booleans.
                string numlockOnStringEntry    = numlockOn ? "true" : "false";
				bool registryEntryScrolllockEnabled    = RegistryEntry.ReadRegistryBooleanValue (updatedDeviceKey, "ScrolllockEnabled");
                if (!registryEntryScrolllockEnabled)
                {
                    translateTrapKeys = translateTrapKeys + 2;
                }

                bool   scrollLockOn = RegistryEntry.ReadRegistryBooleanValue(updatedDeviceKey, "ScrolllockOn");
                string scrollLockOnStringEntry    = scrollLockOn     ? "true" : "false";
				bool registryEntryCapslockEnabled      = RegistryEntry.ReadRegistryBooleanValue   (updatedDeviceKey, "CapslockEnabled");
                bool   capsLockOn           = RegistryEntry.ReadRegistryBooleanValue  (updatedDeviceKey, "CapslockOn");
                string capsLockOnStringEntry      = capsLockOn    ? "true" : "false";
                bool   registryEntryTypematic          = RegistryEntry.ReadRegistryBooleanValue   (updatedDeviceKey, "Typematic");

				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboard", string.Format("NumlockEnabled : {0}", registryEntryNumlockEnabled));
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboard", string.Format("NumlockOn : {0}", numlockOnStringEntry));
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboard", string.Format("ScrolllockEnabled : {0}", registryEntryScrolllockEnabled));
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboard", string.Format("ScrolllockOn : {0}", scrollLockOnStringEntry));
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboard", string.Format("CapslockEnabled : {0}", registryEntryCapslockEnabled));
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboard", string.Format("CapslockOn : {0}", capsLockOn));
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboard", string.Format("Typematic : {0}", registryEntryTypematic));
				}

                // These use the two-argument overload, so each property gets the category prefix,
                // as in "com.ibm.jpos.sdi.config.POSKeyboard.NumLockLight".
                setJCLRegistry("NumLockLight", numlockOnStringEntry);
                setJCLRegistry("ScrollLockLight", scrollLockOnStringEntry);
                setJCLRegistry("CapsLockLight", capsLockOnStringEntry);
                // Picks the int overload, which writes through setIntProperty rather than as a
                // string.
                setJCLRegistry("TrapKeys", translateTrapKeys);
                // Uses the bool overload that takes a value already read, not the one that reads
                // the registry again.
                setBooleanJCLRegistry("Typematic", registryEntryTypematic);
 			}
			catch (Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardLights", "Missing Slot, Port or Device Number or Registry Entries not found at Windows Registry.");
                    traceLogger.WriteException(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardLights", e);
				}
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardLights", "() - Exit");
			}
		}

		/// <summary>
		/// Decides how scan codes are translated. If the OposGwAllScanCodes value exists, the
		/// OPOSMapping property is removed and nothing else is written. Otherwise OPOSMapping is
		/// set to "true", and when MapPosKeys names an existing file, that path is also written as
		/// the bare property KeyTranslationFile.
		/// </summary>
		private static void InitializeRegistryPOSKeyboardMapping(string deviceKey)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", "() - Entry ...");
			}

			// Default Mapping 
			string	mapPosKeysValue = string.Empty;
			bool    fallBack = false;
           

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", "Looking for OposGwAllScanCodes presence...");
                }
                // OpenSubKey returns null for a missing key, and the GetValue call on null then
                // throws; the empty catch below turns that into the "not present" path.
                RegistryKey myRegistry = Registry.LocalMachine.OpenSubKey(deviceKey);
                Object prop = myRegistry.GetValue("OposGwAllScanCodes");
                // Only the presence of the value matters here; its contents are never looked at.
                if (prop != null)
                {
                 
                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", "OposGwAllScanCodes was found, ScanCodes will be fired like JavaPOS does");
                    }
                    // Removes the prefixed OPOSMapping property, so any earlier setting for this
                    // logical name no longer applies.
                    deleteFromJCLRegistry("OPOSMapping", true);
                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", "() - Exit");
                    }
                    // Returns early, skipping the MapPosKeys lookup and both OPOSMapping writes
                    // below.
                    return;
                }
                else
                {
                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", "OposGwAllScanCodes is not present...");
                    }

                }
            }
            catch
            {
            }
            
      
            
            // A failed read leaves fallBack false and mapPosKeysValue empty, so the flow goes on
            // to the no-file branch.
            try
            {


				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", "Retrieving map pos keys...");
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", string.Format("Registry : MapPosKeys : {0}", deviceKey));
				}

				mapPosKeysValue = RegistryEntry.ReadRegistryStringValue(deviceKey, "MapPosKeys");

				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", string.Format("MapPosKeys={0}", mapPosKeysValue));
				}

				// The length test comes first, so File.Exists is never called with an empty path;
				// a path to a file that does not exist is treated like no path at all.
				if ( (mapPosKeysValue.Length > 0 ) &&
                     (File.Exists(mapPosKeysValue))    )
                {
                    fallBack = true; 
                }
			}
			catch
			{
 			}
			
			if ( fallBack )
            {
                setJCLRegistry ("OPOSMapping", "true");
                // The false argument writes the bare name KeyTranslationFile, while OPOSMapping on
                // the line above gets the category prefix.
                setJCLRegistry("KeyTranslationFile", mapPosKeysValue, false);

				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", "OPOSMapping=true");
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", "KeyTranslationFile=" + mapPosKeysValue);
				}
            }
            else
            {
                // OPOSMapping is written as "true" on this branch as well, but KeyTranslationFile
                // is not written.
                setJCLRegistry ("OPOSMapping", "true");

				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", "No mapping.");
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", "OPOSMapping=true");
				}
            }

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryPOSKeyboardMapping", "() - Exit");
			}
		}

		/// <summary>
		/// Copies the MSRType registry value to the bare property "com.ibm.posj.bus.rs232.msrId",
		/// which is already a full dotted name and so must not get the category prefix.
		/// </summary>
		private static void InitializeRegistryMSR(string deviceKey)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryMSR", "() - Entry ...");
			}

			setStringJCLRegistry("MSRType", "com.ibm.posj.bus.rs232.msrId", false);
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryMSR", "() - Exit");
			}
		}

		/// <summary>
		/// Writes MapPosition.N properties that tell the Java side how to translate keylock
		/// positions. For two-position locks a fixed pair is chosen by SecondKeyPosition. For any
		/// other count the PositionMapFrom and PositionMapTo binary values are applied, with
		/// positions 1 and 3 swapped.
		/// </summary>
		private static void InitializeRegistryKeyLock(string deviceKey)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryKeyLock", "() - Entry ...");
			}

			// MAP_POSITION is a format string; with 2 it yields "MapPosition.2", which the string
			// overload then prefixes with the category path.
			const int NUMBER_OF_POSITIONS	= 2;
			const string MAP_POSITION		= "MapPosition.{0}";
			const string ON					= "ON";

			// Get PositionCount for legacy compatibility
			// Translation to Jpos SharedConstants will depend on this property
			int positionCount;
			// A missing or unreadable PositionCount is treated as the two-position case.
			try
			{
				positionCount = RegistryEntry.ReadRegistryDWORDValue(deviceKey, "PositionCount");
			}
			catch (Exception)
			{
				positionCount = NUMBER_OF_POSITIONS;
			}

			// Two-position locks do not use the binary maps at all; only SecondKeyPosition decides
			// which of two fixed mappings is written.
			if (positionCount == NUMBER_OF_POSITIONS)
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryKeyLock", String.Format("Registry SecondKeyPosition : {0}", deviceKey));

				// For two position KeyLocks, SecondKeyPosition defines the switching position
				String secondKeyPosition = RegistryEntry.ReadRegistryStringValue(deviceKey, "SecondKeyPosition");

				// String.Compare with true ignores case, so "on", "On" and "ON" all select the
				// first mapping.
				if (0 == String.Compare(secondKeyPosition, ON, true))
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryKeyLock", "OPOS Map Values");
					// "ON" maps positions 2 and 3 to themselves.
					setJCLRegistry(String.Format(MAP_POSITION, 2), "2");
					setJCLRegistry(String.Format(MAP_POSITION, 3), "3");
				}
				else 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryKeyLock", "IBM RAW VALUES mapping");
					// Any other value, including an empty one, maps position 2 to 2 and position 3
					// to 1.
					setJCLRegistry(String.Format(MAP_POSITION, 2), "2");
					setJCLRegistry(String.Format(MAP_POSITION, 3), "1");
				}
			}
			else
			{
				// Get translation array
				byte [] from = new byte[positionCount];
				byte [] to   = new byte[positionCount];
				// The arrays allocated above are replaced by whatever the reads return, so the
				// lengths used in the loop come from the registry data, not from positionCount.
				from = RegistryEntry.ReadRegistryBinaryValue(deviceKey, "PositionMapFrom");
				to   = RegistryEntry.ReadRegistryBinaryValue(deviceKey, "PositionMapTo");

				// Default swap of positions 1 and 3. The loop below may write over these keys when
				// the from table contains 3 or 1.
				setJCLRegistry(String.Format(MAP_POSITION, 1), "3");
				setJCLRegistry(String.Format(MAP_POSITION, 3), "1");

				// Uses one-based positions 1 to positionCount and reads entry i-1 of both tables,
				// so each table needs at least positionCount bytes.
				for (int i = 1; i <= positionCount; i++)
				{
					// Only from entries between 1 and positionCount are used; zero and larger
					// bytes are skipped without a write.
					if (from[i - 1] > 0 && from[i - 1] <= positionCount)
					{
						// Swap key indicators 1 and 3
						if (from[i - 1] == 1)
						{
							// Swaps 1 and 3 before the name is built. With positionCount 3,
							// from[0] = 1 and to[0] = 4, the first pass writes MapPosition.3 =
							// "4".
							from[i - 1] = 3;
						}
						else if (from[i - 1] == 3)
						{
							from[i - 1] = 1;
						}

						try
						{
							// Register key indicator translations with JCL - EventQueue will translate accordingly

							String JPOSValue	= Convert.ToString(to[i - 1], 10);	// _U_nsigned
							String IBMValue		= String.Format(MAP_POSITION, from[i-1]);
							
							// A failure on one position is swallowed, so the remaining positions
							// are still written.
							setJCLRegistry(IBMValue, JPOSValue);

						}
						catch (Exception)
						{ 
							// Problem with POS config registration
						}
					}
				}
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryKeyLock", "() - Exit");
			}
		}

		/// <summary>
		/// Copies the display type, row count, cursor state and the DefineCharacter subkey. Each of
		/// the first three steps has its own try, so a failed read skips only that property.
		/// </summary>
		private static void InitializeRegistryLineDisplay(string deviceKey)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryLineDisplay", "() - Entry ...");
			}

			// LineDisplay Type (VFD/APA)
			try
			{
				String line = RegistryEntry.ReadRegistryStringValue(deviceKey, "Type");

				// Only "APA" (case ignored) is kept; every other value, including an empty one, is
				// written as "VFD".
				if (0 != String.Compare(line, "APA", true))
				{
					line = "VFD";
				}
				// Written under the bare dotted name, without the category prefix.
				setJCLRegistry("com.ibm.posj.bus.rs232.lineDisplayId", line, false);
			}
			catch (Exception)
			{ 
				// use default
			}

			// LineDisplay Number of Lines - supported: 2 = 2 row, 4 = 4 row
			try
			{
				String columns	= RegistryEntry.ReadRegistryStringValue(deviceKey, "Mode");
				// Takes only the first character of Mode, so "4x20" gives NumberOfRows = "4". An
				// empty Mode gives the default "2".
				String numRows	= (columns.Length > 0) ? columns.Substring(0, 1) : "2";
				setJCLRegistry("NumberOfRows", numRows, true);
			}
			catch (Exception)
			{ 
				// use default
			}

			// LineDisplay Underline Cursor State
			try
			{
				String cursorDef	= RegistryEntry.ReadRegistryStringValue(deviceKey, "Mode");
				// This check uses == and is therefore case-sensitive: only exactly "ON" passes
				// through, and anything else, "on" included, becomes "OFF". It reads the same Mode
				// value as the row count above.
				String onOff		= (cursorDef == "ON") ? cursorDef : "OFF";
				setJCLRegistry("CursorState", onOff, true);
			}
			catch (Exception)
			{ 
				// use default
			}

			// LineDisplay UDF char translations .. multiple 'DefineCharacter' values in 'DefineCharacter' key
			setSubKeyValuesToString("DefineCharacter");

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "InitializeRegistryLineDisplay", "() - Exit");
			}
		}

        /// <summary>
        /// Convenience form that always adds the category prefix to the property name.
        /// </summary>
        private static void setJCLRegistry(string javaPOSPropertyName, string javaPOSPropertyValue)
        {
            setJCLRegistry(javaPOSPropertyName, javaPOSPropertyValue, true);
        }

		/// <summary>
		/// Writes one string property by calling setStringProperty(logicalName, key, value) on the
		/// Java helper class. The value is used as given, with no registry read. A pending Java
		/// exception after the call is logged, cleared and its local reference deleted. A .NET
		/// exception is logged only when tracing is active. Either way the method returns normally.
		/// </summary>
		private static void setJCLRegistry(string javaPOSPropertyName, string javaPOSPropertyValue, bool boolIncludeJAVAPath)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setJCLRegistry", String.Format("({0}) - Entry ...", javaPOSPropertyName));
			}
			string javaKey = String.Empty;

			// With the prefix, "NumLockLight" becomes
			// "com.ibm.jpos.sdi.config.POSKeyboard.NumLockLight"; without it the name is passed
			// unchanged.
			if (boolIncludeJAVAPath)
			{
				javaKey		 = String.Format("{0}{1}", javaPOSPropertiesPath, javaPOSPropertyName);
			}
            else
			{
				javaKey		 = javaPOSPropertyName;
			}

			// The jvalue array has one slot per Java parameter; here all three arguments are
			// strings passed through properties.
			JNI.jvalue[] jargs = new JNI.jvalue[3];

			try
			{
				String[] properties = new String[3];
                int[] parsetype = { 0,1, 2 };
				
				properties[0] = deviceLogicalName;
				properties[1] = javaKey;
				properties[2] = javaPOSPropertyValue;
				
				// A new device class handle and method ID are obtained on every write; nothing is
				// cached between calls.
				System.UIntPtr j_conf =
					NewDeviceClass(javaPOSJCLRegistryClass);
				System.UIntPtr method_id = 
					GetMethodID(j_conf, "setStringProperty", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
				CallVoidMethodStringArray(j_conf, method_id, jargs, properties,parsetype,properties.Length-1);

				// Check for Java Exception
				UIntPtr exceptionOccuredAtRegistryQuery = ExceptionOccurred();
				// A nonzero handle means a Java exception is pending; it must be cleared before
				// any further JNI call.
				if (0 != exceptionOccuredAtRegistryQuery.ToUInt64())
				{
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setJCLRegistry", String.Format("An Exception has occurred at JNI Call setStringProperty while attempting JCL: {0} = {1}", javaKey, javaPOSPropertyValue));

					ClearException();
					DeleteLocalReference(exceptionOccuredAtRegistryQuery);
				}
				else
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setJCLRegistry", "JCL: " + javaKey + " = " + javaPOSPropertyValue);
				}

			}
            catch (Exception e)
            {
				if (traceLogger.isActive())
				{
                    traceLogger.WriteException(System.Diagnostics.TraceLevel.Verbose, "setJCLRegistry", e);
				}
            }
            // Releases a key that another helper may have left open in the shared field; this
            // method itself never opens one.
            if (registryEntry != null)
            {
                registryEntry.Close();
            }
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setJCLRegistry", String.Format("({0}) - Exit", javaPOSPropertyName));
			}
		}

		/// <summary>
		/// Int form that always adds the category prefix.
		/// </summary>
		private static void setJCLRegistry(string javaPOSPropertyName, int javaPOSPropertyValue)
		{
            setJCLRegistry(javaPOSPropertyName,  javaPOSPropertyValue, true);
		}
        /// <summary>
        /// Same flow as the string version, but calls setIntProperty and passes only two strings;
        /// the integer goes in the third jvalue slot.
        /// </summary>
        private static void setJCLRegistry(string javaPOSPropertyName, int javaPOSPropertyValue, bool boolIncludeJAVAPath)
        {
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setJCLRegistry", String.Format("({0}) - Entry ...", javaPOSPropertyName));
			}

			string javaKey = string.Empty;

			if (boolIncludeJAVAPath)
			{
                javaKey		 = String.Format("{0}{1}", javaPOSPropertiesPath, javaPOSPropertyName);
			}
            else
			{
				javaKey		 = javaPOSPropertyName;
			}

				try
				{
                JNI.jvalue[] jargs = new JNI.jvalue[3];
					String[] properties	= new String[2];
                int[] parsetype = { 0,1};
					properties[0]			= deviceLogicalName;
					properties[1]			= javaKey;
					// The third Java argument is a primitive int, so it is passed in jargs rather
					// than in the string array.
					jargs[2].i = javaPOSPropertyValue;
				
					System.UIntPtr j_conf =
						NewDeviceClass(javaPOSJCLRegistryClass);
					System.UIntPtr method_id = 
						GetMethodID(j_conf, "setIntProperty", "(Ljava/lang/String;Ljava/lang/String;I)V");
					CallVoidMethodStringArray(j_conf, method_id, jargs, properties,parsetype,properties.Length - 1);

					// Check for Java Exception
					UIntPtr exceptionOccuredAtRegistryQuery = ExceptionOccurred();
					if (0 != exceptionOccuredAtRegistryQuery.ToUInt64())
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setJCLRegistry", String.Format("An Exception has occurred at JNI Call setStringProperty while attempting JCL: {0} = {1}", javaKey, javaPOSPropertyValue));
						ClearException();
						DeleteLocalReference(exceptionOccuredAtRegistryQuery);
					}
					else
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setJCLRegistry", "JCL: " + javaKey + " = " + javaPOSPropertyValue);
					}

				}
				catch (Exception e)
				{
					if (traceLogger.isActive())
					{
						traceLogger.WriteException(System.Diagnostics.TraceLevel.Verbose, "setJCLRegistry", e);
					}
				}
            if (registryEntry != null)
            {
                registryEntry.Close();
            }
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setJCLRegistry", String.Format("({0}) - Exit", javaPOSPropertyName));
			}
        }

		/// <summary>
		/// Copies every value under the subkey deviceKey\subKey, one property per value, as
		/// strings. The subkey name and the value name are both included in the property name. If
		/// the subkey is missing, OpenSubKey returns null and the GetValueNames call throws, so
		/// nothing is copied and a single "not found" line is logged.
		/// </summary>
		private static void setSubKeyValuesToString(string subKey)
		{
			string registryEntryName = string.Empty;
			string javaPOSPropertyName = string.Empty;
			string[] subKeyValueNames;
			string registryEntryCurrentValue = string.Empty;

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setSubKeyValuesToString", String.Format("({0}) - Entry ...", subKey));
			}
		
			// Retrieve the non formated value at UDF range which needs remapping.
			try 
			{
                // The handle is stored in the shared field and closed at the end of this method.
                registryEntry = Registry.LocalMachine.OpenSubKey(String.Format(@"{0}\{1}", deviceKey, subKey));

                // An empty subkey gives no names, so the loop does nothing and no JNI call is
                // made.
                subKeyValueNames = registryEntry.GetValueNames();

				foreach (String registryEntrySubKey in subKeyValueNames)
				{	
					bool registryEntryNotFound = false;

					try
					{
					   // A value that cannot be read or turned into text only skips its own entry;
					   // the loop continues with the next name.
					   registryEntryCurrentValue = registryEntry.GetValue(registryEntrySubKey).ToString();
					}
					catch
					{
						registryEntryNotFound = true;
					}
					if (!registryEntryNotFound)
					{
                        JNI.jvalue[] jargs = new JNI.jvalue[3];

						registryEntryName = string.Format(@"{0}\{1}", subKey, registryEntrySubKey);

						// Need this for LineDisplay (DefineCharacter) and for POSPrinter (TranslateCharacter)
						if (0 == string.Compare(subKey, "TranslateCharacter", true))
						{
							// Format slot {2} is not referenced, so the name comes out as prefix +
							// "TranslateCharacter.0x" + value name. For a value named "41" the
							// property is
							// "com.ibm.jpos.sdi.config.POSPrinter.TranslateCharacter.0x41".
							javaPOSPropertyName = string.Format(@"{0}{1}.0x{3}", javaPOSPropertiesPath, subKey, ".0x", registryEntrySubKey);
							// TranslateCharacter values also get a "0x" prefix, so a value of "80"
							// is written as "0x80"; DefineCharacter values are copied unchanged.
							registryEntryCurrentValue = string.Format("0x{0}", registryEntryCurrentValue);
						}
						else
						{
							javaPOSPropertyName = string.Format(@"{0}{1}.{2}", javaPOSPropertiesPath, subKey, registryEntrySubKey);
						}

						String[] properties	= new String[3];
						int[] parseType				= {0,1,2};

						properties[0] = deviceLogicalName;
						properties[1] = javaPOSPropertyName;
						properties[2] = registryEntryCurrentValue;

						UIntPtr j_conf			= NewDeviceClass(javaPOSJCLRegistryClass);
						UIntPtr method_id		= GetMethodID(j_conf, "setStringProperty", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
						CallVoidMethodStringArray(j_conf, method_id, jargs, properties, parseType, properties.Length - 1);

						// Check for Java Exception
						UIntPtr exceptionOccuredAtRegistryQuery = ExceptionOccurred();
						if (0 != exceptionOccuredAtRegistryQuery.ToUInt64())
						{							
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setSubKeyValuesToString", string.Format("An Exception has occurred at JNI Call setStringProperty while attempting Registry Entry: {0} = {1} => JCL: {2} = {3}", registryEntryName, registryEntryCurrentValue, javaPOSPropertyName, registryEntryCurrentValue));
							ClearException();
							DeleteLocalReference(exceptionOccuredAtRegistryQuery);
						}
						else
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setSubKeyValuesToString", string.Format("Registry Entry: {0} = {1} => JCL: {2} = {3}", registryEntryName, registryEntryCurrentValue, javaPOSPropertyName, registryEntryCurrentValue));
						}	
					}
				}
			}
			catch
			{ 
				// Problem with POS config registration
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setSubKeyValuesToString", string.Format("Registry Entry wasn't found at Windows Registry. [{0} - {1}]", registryEntryName, registryEntryCurrentValue));
			}

			// Closes the subkey handle opened above, including after a failure partway through the
			// loop.
			if (registryEntry != null)
            {
                registryEntry.Close();
            }
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setSubKeyValuesToString", String.Format("({0}) - Exit", subKey));
			}
		}

		/// <summary>
		/// Removes one property for the current logical name by calling the Java removeProperty
		/// method. A missing property or a Java exception is logged and cleared, and the method
		/// does not throw.
		/// </summary>
		private static void deleteFromJCLRegistry(string javaPOSPropertyName, bool boolIncludeJAVAPath)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "deleteFromJCLRegistry", String.Format("({0}) - Entry ...", javaPOSPropertyName));
			}
			string javaKey = String.Empty;

			if (boolIncludeJAVAPath)
			{
				javaKey		 = String.Format("{0}{1}", javaPOSPropertiesPath, javaPOSPropertyName);
			}
            else
			{
				javaKey		 = javaPOSPropertyName;
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "deleteFromJCLRegistry", String.Format("({0}) goes for deletion ...", javaKey));
			}
			JNI.jvalue[] jargs = new JNI.jvalue[3];

			try
			{
				String[] properties	= new String[2];
                int[] parsetype = { 0,1 };
				properties[0]			= deviceLogicalName;
				properties[1]			= javaKey;
			
				System.UIntPtr j_conf =
					NewDeviceClass(javaPOSJCLRegistryClass);
				// removeProperty takes two strings, the logical name and the key, which is why
				// properties has only two entries here.
				System.UIntPtr method_id = 
					GetMethodID(j_conf, "removeProperty", "(Ljava/lang/String;Ljava/lang/String;)V");
                CallVoidMethodStringArray(j_conf, method_id, jargs, properties,parsetype,properties.Length-1);


				// Check for Java Exception
				UIntPtr exceptionOccuredAtRegistryQuery = ExceptionOccurred();
				if (0 != exceptionOccuredAtRegistryQuery.ToUInt64())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "deleteFromJCLRegistry", String.Format("An Exception has occurred at JNI Call removeProperty while attempting to delete {0} from JCL", javaKey));
					ClearException();
					DeleteLocalReference(exceptionOccuredAtRegistryQuery);
				}
				else
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "deleteFromJCLRegistry", "JCL: " + javaKey + " was deleted.");
				}

			}
			catch (Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.WriteException(System.Diagnostics.TraceLevel.Verbose, "deleteFromJCLRegistry", e);
				}
			}
			if (registryEntry != null)
			{
				registryEntry.Close();
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "deleteFromJCLRegistry", String.Format("({0}) - Exit", javaPOSPropertyName));
			}
		}


        /// <summary>
        /// Four-argument form that writes the mapped value under the prefixed name.
        /// </summary>
        private static void setIntegerJCLRegistry(string registryEntryName,string registryEntryValueToTranslate, string javaPOSPropertyName, int javaPOSPropertyTranslationValue)
		{
			setIntegerJCLRegistry(registryEntryName, registryEntryValueToTranslate, javaPOSPropertyName, javaPOSPropertyTranslationValue, true);
		}

	    /// <summary>
	    /// Maps a registry value to a fixed integer. The named value is read from deviceKey and
	    /// compared, ignoring case, with registryEntryValueToTranslate. Only on a match is
	    /// javaPOSPropertyValue written through setIntProperty. A missing value or a mismatch
	    /// writes nothing and is only logged.
	    /// </summary>
	    private static void setIntegerJCLRegistry(string registryEntryName, string registryEntryValueToTranslate, string javaPOSPropertyName, int javaPOSPropertyValue, bool usingJPOSFullPropertyPath)
	    {
		    if (traceLogger.isActive())
		    {
			    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setIntegerJCLRegistry", String.Format("({0}) - Entry ...", registryEntryName));
		    }

		    bool continueToRegister = true;
		    string registryEntryValuetoTranslate    = String.Empty;
		    string javaPOSPropertyPath              = String.Empty;

		    try	
		    {
				registryEntry = Registry.LocalMachine.OpenSubKey(deviceKey);				
				// GetValue returns null for a missing value, so ToString throws and the catch
				// above marks the entry as not to be registered.
				registryEntryValuetoTranslate = registryEntry.GetValue(registryEntryName).ToString();
		    }
		    catch	
		    {
				continueToRegister = false;

				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setIntegerJCLRegistry", String.Format("{0} {1} registry entry was not found on the registry.", registryEntryName, deviceKey));
				}
		    }
		    if (continueToRegister)
			{
                JNI.jvalue[] jargs = new JNI.jvalue[3];
			    String[]  properties	= new String[2];
			    int[] parsetype         = { 0,1 };

                properties[0]	= deviceLogicalName;
			    properties[1]	= javaPOSPropertyPath;

				// Proper Value Translation before calling JNI - Otherwise it breaks
				if (0 == string.Compare(registryEntryValueToTranslate, registryEntryValuetoTranslate, true))
				{
                    // The value written is the caller's fixed number, not the registry text; for
                    // CapRec2Color = "y" the result is colorMode = 2.
                    jargs[2].i = javaPOSPropertyValue;
				}
				else
				{
					continueToRegister = false;

					if (traceLogger.isActive())
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setIntegerJCLRegistry", String.Format("{0} <> {1}", registryEntryValueToTranslate, registryEntryValuetoTranslate));
					}
				}
				if (continueToRegister) 
				{
					// Overwrites the empty path and the earlier properties[1] before the JNI call,
					// so the name actually sent is chosen below.
					javaPOSPropertyPath = javaPOSPropertiesPath + javaPOSPropertyName;

					properties[0] = deviceLogicalName;
                    // The prefix flag only chooses between the full path and the bare name.
                    if (usingJPOSFullPropertyPath)
                    {
					    properties[1] = javaPOSPropertyPath;
                    }
                    else
                    {
					    properties[1] = javaPOSPropertyName;
                    }
    				
					UIntPtr j_conf			= NewDeviceClass(javaPOSJCLRegistryClass);
					UIntPtr method_id		= GetMethodID(j_conf, "setIntProperty", "(Ljava/lang/String;Ljava/lang/String;I)V");
                    
					CallVoidMethodStringArray(j_conf, method_id, jargs, properties, parsetype, properties.Length -1);

					// Check for Java Exception
					UIntPtr exceptionOccuredAtRegistryQuery = ExceptionOccurred();
					if (0 != exceptionOccuredAtRegistryQuery.ToUInt64())
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setIntegerJCLRegistry", string.Format("An Exception has occurred at JNI Call setIntProperty() while attempting Registry Entry: {0} = {1} => JCL: {2} = {3}", registryEntryName, registryEntryValuetoTranslate, javaPOSPropertyName, javaPOSPropertyValue));
						ClearException();
						DeleteLocalReference(exceptionOccuredAtRegistryQuery);
					}
					else
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setIntegerJCLRegistry", string.Format("Registry Entry: {0} = {1} => JCL: {2} = {3}", registryEntryName, registryEntryValuetoTranslate, javaPOSPropertyName, javaPOSPropertyValue));
					}
				}
			}
		    if (registryEntry != null)
		    {
				registryEntry.Close();
		    }
		    if (traceLogger.isActive())
		    {
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setIntegerJCLRegistry", string.Format("({0}) - Exit", registryEntryName));
		    }
	    }

        /// <summary>
        /// Writes a caller-supplied integer with no registry read. Any exception from the JNI
        /// helpers propagates to the caller, since there is no try here.
        /// </summary>
        private static void setIntegerJCLRegistry(string javaPOSPropertyName, int javaPOSPropertyValue, bool usingJPOSFullPropertyPath)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setIntegerJCLRegistry", string.Format("({0}) - Entry ...", javaPOSPropertyName));
			}
            JNI.jvalue[] jargs			= new JNI.jvalue[3];
            String[] properties	= new String[2];
            int[] parsetype = { 0,1 };
            string javaPOSPropertyPath;

			properties[0]		= deviceLogicalName;

			javaPOSPropertyPath	= javaPOSPropertiesPath + javaPOSPropertyName;
            if (usingJPOSFullPropertyPath)
            {
                properties[1]	= javaPOSPropertyPath;
            }
            else 
            {
                properties[1]	= javaPOSPropertyName;
            }
            jargs[2].i = javaPOSPropertyValue;
			
			UIntPtr j_conf			= NewDeviceClass(javaPOSJCLRegistryClass);
			UIntPtr method_id		= GetMethodID(j_conf, "setIntProperty", "(Ljava/lang/String;Ljava/lang/String;I)V");
            
			CallVoidMethodStringArray(j_conf, method_id, jargs, properties, parsetype, properties.Length -1);

			// Check for Java Exception
			UIntPtr exceptionOccuredAtRegistryQuery = ExceptionOccurred();
			if (0 != exceptionOccuredAtRegistryQuery.ToUInt64())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setIntegerJCLRegistry", string.Format("An Exception has occurred at JNI Call setIntProperty() while attempting JCL: {0} = {1}", javaPOSPropertyName, javaPOSPropertyValue));
				ClearException();
				DeleteLocalReference(exceptionOccuredAtRegistryQuery);
			}
			else
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setIntegerJCLRegistry", string.Format("JCL: {0} = {1}", javaPOSPropertyName, javaPOSPropertyValue));
			}
            if (registryEntry != null)
            {
				registryEntry.Close();
            }
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setIntegerJCLRegistry", string.Format("({0}) - Exit", javaPOSPropertyName));
			}
		}

		/// <summary>
		/// The registry value name and the property name are the same, and the category prefix is
		/// added.
		/// </summary>
		private static void setStringJCLRegistry(string registryEntryAndJavaPOSPropertyName)
		{
			setStringJCLRegistry(registryEntryAndJavaPOSPropertyName, registryEntryAndJavaPOSPropertyName, true);
		}
        /// <summary>
        /// The same name is used on both sides, and the caller decides whether the prefix is added.
        /// </summary>
        private static void setStringJCLRegistry(string registryEntryAndJavaPOSPropertyName, bool usingJPOSFullPropertyPath)
        {
            setStringJCLRegistry(registryEntryAndJavaPOSPropertyName, registryEntryAndJavaPOSPropertyName, usingJPOSFullPropertyPath);
        }

        /// <summary>
        /// Renames on the Java side and always adds the prefix.
        /// </summary>
        private static void setStringJCLRegistry(string registryEntryName, string javaPOSPropertyName)
        {
            setStringJCLRegistry(registryEntryName, javaPOSPropertyName, true);
        }

		/// <summary>
		/// Reads the named value from deviceKey and writes it as a string property. A missing key
		/// or value skips the JNI call, so an existing Java property is left unchanged. A Java
		/// exception from the call is logged and cleared.
		/// </summary>
		private static void setStringJCLRegistry(string registryEntryName, string javaPOSPropertyName, bool usingJPOSFullPropertyPath)
		{
			string registryEntryValue = string.Empty;
			string javaPOSPropertyPath = string.Empty;
			bool continueToRegister = true;
		
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setStringJCLRegistry", String.Format("({0}) - Entry ...", registryEntryName));
			}
			try
			{
				registryEntry = Registry.LocalMachine.OpenSubKey(deviceKey);
				// A missing key gives a null registryEntry and a missing value a null result; both
				// throw here and take the catch path.
				registryEntryValue = registryEntry.GetValue(registryEntryName).ToString();

				if (traceLogger.isActive())
				{
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setStringJCLRegistry", String.Format("Registry Key {0} = {1}.", registryEntryName, registryEntryValue));
				}
			}
			catch (Exception)
			{
				continueToRegister = false;

				if (traceLogger.isActive())
				{
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setStringJCLRegistry", String.Format("{0} key not found in {1} registry path.", registryEntryName, deviceKey));
				}
			}
			if (continueToRegister)
			{
				// Applies to the registry name, not the property name, so the "comPort" entry in
				// InitializeRS232RegistrySettings matches, and a value of "1" becomes "COM1".
				if (0 == string.Compare(registryEntryName, "ComPort", true))
				{
					registryEntryValue = "COM" + registryEntryValue;
				}
                // With the flag false, the name passed in is used unchanged as the whole property
                // key.
                if (usingJPOSFullPropertyPath)
                {
				    javaPOSPropertyPath = javaPOSPropertiesPath + javaPOSPropertyName;
                }
                else
                {
				    javaPOSPropertyPath = javaPOSPropertyName;
                }
				
				JNI.jvalue[] jargs = new JNI.jvalue[3];
				String[] properties	= new String[3];
				int[] parsetype = {0,1,2};
				
				properties[0] = deviceLogicalName;
				properties[1] = javaPOSPropertyPath;
				properties[2] = registryEntryValue;

				UIntPtr j_conf			= NewDeviceClass(javaPOSJCLRegistryClass);
				UIntPtr method_id		= GetMethodID(j_conf, "setStringProperty", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
				CallVoidMethodStringArray(j_conf, method_id, jargs, properties, parsetype, properties.Length -1);

				// Check for Java Exception
				UIntPtr exceptionOccuredAtRegistryQuery = ExceptionOccurred();
				if (0 != exceptionOccuredAtRegistryQuery.ToUInt64())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setStringJCLRegistry", "An Exception has occurred at JNI Call setStringProperty while attempting Registry Entry: " + registryEntryName + " = " + registryEntryValue + " => JCL: " + javaPOSPropertyPath + " = " + registryEntryValue);
					// Some Registry Entries may not exist.
					ClearException();
					DeleteLocalReference(exceptionOccuredAtRegistryQuery);
				}
				else 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setStringJCLRegistry", "Registry Entry: " + registryEntryName + " = " + registryEntryValue + " => JCL: " + javaPOSPropertyPath + " = " + registryEntryValue);
				}
            }
            if (registryEntry != null)
            {
                registryEntry.Close();
            }
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setStringJCLRegistry", String.Format("({0}) - Exit", registryEntryName));
			}
		}

		/// <summary>
		/// Reads a registry value and writes it as a Java boolean through setBooleanProperty. The
		/// text is parsed with Convert.ToBoolean, so "True" and "false" (case ignored) parse, while
		/// text such as "1" or "yes" throws and is sent as false. A missing value skips the write.
		/// </summary>
		private static void setBooleanJCLRegistry(string registryEntryName, string javaPOSPropertyName, bool usingJPOSFullPropertyPath)
		{
			string registryEntryValue = string.Empty;
			string javaPOSPropertyPath = string.Empty;
			bool continueToRegister = true;
		
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setBooleanJCLRegistry", String.Format("({0}) - Entry ...", registryEntryName));
			}
			try
			{
				registryEntry = Registry.LocalMachine.OpenSubKey(deviceKey);
				registryEntryValue = registryEntry.GetValue(registryEntryName).ToString();

				if (traceLogger.isActive())
				{
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setStringJCLRegistry", String.Format("Registry Key {0} = {1}.", registryEntryName, registryEntryValue));
				}
			}
			catch (Exception)
			{
				continueToRegister = false;

				if (traceLogger.isActive())
				{
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setStringJCLRegistry", String.Format("{0} key not found in {1} registry path.", registryEntryName, deviceKey));
				}
			}
			if (continueToRegister)
			{
                if (usingJPOSFullPropertyPath)
                {
				    javaPOSPropertyPath = javaPOSPropertiesPath + javaPOSPropertyName;
                }
                else
                {
				    javaPOSPropertyPath = javaPOSPropertyName;
                }
				
				bool translatedValue = false;
				try 
				{
					// A parse failure leaves translatedValue false, which is then written rather
					// than skipped.
					translatedValue = Convert.ToBoolean(registryEntryValue);
				}
				catch (Exception)
				{
				}

				JNI.jvalue[] jargs = new JNI.jvalue[3];
				String[] properties	= new String[2];
				int[] parsetype = {0,1};
				
				properties[0] = deviceLogicalName;
				properties[1] = javaPOSPropertyPath;

				unsafe 
				{
  					// Unlike the other helpers, this one also puts Java strings for the logical
  					// name and path into the first two jvalue slots before the call.
  					jargs[0].l = NewStringUTF(deviceLogicalName);
					jargs[1].l = NewStringUTF(javaPOSPropertyPath);

					// Proper Value Translation before calling JNI - Otherwise it breaks
					if (true == translatedValue)
					{
						jargs[2].z = (byte)1;
					}
					else
					{
						jargs[2].z = (byte)0;
					}
				}

				UIntPtr j_conf			= NewDeviceClass(javaPOSJCLRegistryClass);
				UIntPtr method_id		= GetMethodID(j_conf, "setBooleanProperty", "(Ljava/lang/String;Ljava/lang/String;Z)V");
				CallVoidMethodStringArray(j_conf, method_id, jargs, properties, parsetype, properties.Length -1);

				// Check for Java Exception
				UIntPtr exceptionOccuredAtRegistryQuery = ExceptionOccurred();
				if (0 != exceptionOccuredAtRegistryQuery.ToUInt64())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setStringJCLRegistry", "An Exception has occurred at JNI Call setStringProperty while attempting Registry Entry: " + registryEntryName + " = " + registryEntryValue + " => JCL: " + javaPOSPropertyPath + " = " + registryEntryValue);
					// Some Registry Entries may not exist.
					ClearException();
					DeleteLocalReference(exceptionOccuredAtRegistryQuery);
				}
				else 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setBooleanJCLRegistry", "Registry Entry: " + registryEntryName + " = " + registryEntryValue + " => JCL: " + javaPOSPropertyPath + " = " + translatedValue);
				}
            }
            if (registryEntry != null)
            {
                registryEntry.Close();
            }
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setBooleanJCLRegistry", String.Format("({0}) - Exit", registryEntryName));
			}
		}

		/// <summary>
		/// Writes an already known boolean under the prefixed name; this is the overload used for
		/// Typematic.
		/// </summary>
		private static void setBooleanJCLRegistry(string javaPOSPropertyName, bool registryEntryCurrentBooleanValue)
		{
			setBooleanJCLRegistry(javaPOSPropertyName, registryEntryCurrentBooleanValue, true);
		}

		/// <summary>
		/// Writes a boolean given by the caller, with no registry read. The JZ jvalue field takes a
		/// byte, so true and false become 1 and 0. Exceptions from the JNI helpers are not caught
		/// here.
		/// </summary>
		private static void setBooleanJCLRegistry(string javaPOSPropertyName, bool registryEntryCurrentBooleanValue, bool usingJPOSFullPropertyPath)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setBooleanJCLRegistry", String.Format("({0}) - Entry ...", javaPOSPropertyName));
			}
		
			string javaPOSPropertyPath = string.Empty;
			
			if (usingJPOSFullPropertyPath)
			{
				javaPOSPropertyPath = javaPOSPropertiesPath + javaPOSPropertyName;
			}
			else
			{
				javaPOSPropertyPath = javaPOSPropertyName;
			}
				
			JNI.jvalue[] jargs = new JNI.jvalue[3];
			String[] properties	= new String[2];
			int[] parsetype = {0,1};
			
			properties[0] = deviceLogicalName;
			properties[1] = javaPOSPropertyPath;

						
			// Proper Value Translation before calling JNI - Otherwise it breaks
			if (true == registryEntryCurrentBooleanValue)
			{
				// A C# bool is not assigned directly to the byte field; 1 stands for true and 0
				// for false.
				jargs[2].z = (byte)1;
			}
			else
			{
				jargs[2].z = (byte)0;
			}

			UIntPtr j_conf			= NewDeviceClass(javaPOSJCLRegistryClass);
			UIntPtr method_id		= GetMethodID(j_conf, "setBooleanProperty", "(Ljava/lang/String;Ljava/lang/String;Z)V");
			CallVoidMethodStringArray(j_conf, method_id, jargs, properties, parsetype, properties.Length -1);

			// Check for Java Exception
			UIntPtr exceptionOccuredAtRegistryQuery = ExceptionOccurred();
			if (0 != exceptionOccuredAtRegistryQuery.ToUInt64())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setStringJCLRegistry", "An Exception has occurred at JNI Call setStringProperty while attempting JCL: " + javaPOSPropertyPath + " = " + registryEntryCurrentBooleanValue);
				// Some Registry Entries may not exist.
				ClearException();
				DeleteLocalReference(exceptionOccuredAtRegistryQuery);
			}
			else 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setBooleanJCLRegistry", "JCL: " + javaPOSPropertyPath + " = " + registryEntryCurrentBooleanValue);
			}

            if (registryEntry != null)
            {
                registryEntry.Close();
            }
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setBooleanJCLRegistry", String.Format("({0}) - Exit", javaPOSPropertyName));
			}
		}
	}
}

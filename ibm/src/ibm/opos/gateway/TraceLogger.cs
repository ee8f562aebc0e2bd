/*
 * Writes timestamped diagnostic lines for a device class to an append-only file through the global
 * Trace listeners. InitializeTrace opens one listener per device class and keeps it in a static
 * dictionary, so later instances with the same class reuse it. It first tries a fixed path on the
 * C drive, then a folder beside the user's Personal folder, and turns its switch off if both fail.
 * Write then formats a line and emits it only while the switch allows the given level.
 * InitializeTrace must run before Write, and the constructor does this.
 */
namespace ibm.opos.gateway
{

	public class TraceLogger
	{
		private System.Diagnostics.TraceSwitch traceSwitch;
		private System.Diagnostics.TextWriterTraceListener listener;
		/// <summary>
		/// Shared by all instances and guarded by locking on itself, so two loggers for the same
		/// device class never open the file twice.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, System.Diagnostics.TextWriterTraceListener> sharedListeners = new System.Collections.Generic.Dictionary<string, System.Diagnostics.TextWriterTraceListener>();

		public TraceLogger()
		{
			InitializeTrace("FiscalPrinter", "Fiscal");
		}

		public void InitializeTrace(string DeviceClass, string DeviceName)
		{
			this.traceSwitch = new System.Diagnostics.TraceSwitch(DeviceClass, DeviceName);
			// Verbose lets every level pass the check in Write, unless a failed open later sets
			// the switch to Off.
			this.traceSwitch.Level = System.Diagnostics.TraceLevel.Verbose;

			string filePath = @"c:\oposgw.DirectIOXMLConverter." + DeviceClass + ".out";

			lock (sharedListeners)
			{
			// A reused listener returns here, so only the instance that opened the file writes the
			// version banner at the end.
			if (sharedListeners.TryGetValue(DeviceClass, out this.listener))
			{
				return;
			}
			try
			{
				// Append keeps output from earlier runs, and ReadWrite sharing lets other handles
				// open the same file while it is held.
				System.IO.Stream OutputFile = System.IO.File.Open(filePath, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
				this.listener = new System.Diagnostics.TextWriterTraceListener(OutputFile);

				System.Diagnostics.Trace.Listeners.Add(this.listener);
				sharedListeners[DeviceClass] = this.listener;
				// Flushing after every write keeps the file current even if the process ends
				// abruptly.
				System.Diagnostics.Trace.AutoFlush = true;
			}
			catch (System.Exception)
			{
				try
				{
					// Fallback: a .ibmjpos folder in the parent of the user's Personal folder,
					// created when it is missing.
					System.IO.DirectoryInfo current_user_appsetting_folder = System.IO.Directory.GetParent (System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
					if (System.IO.Directory.Exists(current_user_appsetting_folder.FullName + @"\.ibmjpos")) 
					{
						current_user_appsetting_folder = new System.IO.DirectoryInfo(current_user_appsetting_folder.FullName + @"\.ibmjpos");
					}
					else
					{
						current_user_appsetting_folder = current_user_appsetting_folder.CreateSubdirectory(".ibmjpos");
					}

					filePath = current_user_appsetting_folder.FullName + @"\oposgw.DirectIOXMLConverter." + DeviceClass + ".out";

					System.IO.Stream OutputFile = System.IO.File.Open(filePath, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
					this.listener = new System.Diagnostics.TextWriterTraceListener(OutputFile);

					System.Diagnostics.Trace.Listeners.Add(this.listener);
					sharedListeners[DeviceClass] = this.listener;
					System.Diagnostics.Trace.AutoFlush = true;
				}
				catch (System.Exception)
				{
					// tracing will effectively be disabled
					this.traceSwitch.Level = System.Diagnostics.TraceLevel.Off;
					return;
				}
			}
			}

			string version = GetVersion();

			System.Diagnostics.Trace.WriteLine(string.Format("DirectIOXMLConverter OPOSSDI CMVC {0}", version));
			System.Diagnostics.Trace.WriteLine(string.Format("DirectIOXMLConverter using .NET CLR {0} under {1} ({2})", System.Environment.Version, System.Environment.OSVersion.ToString(), System.Environment.OSVersion.Version.ToString()));

			System.Console.Out.WriteLine("Initialized");

		} // InitializeTrace


		private string GetVersion()
		{
			string sccs_id = "POSLIBRARY/ServiceObjects/DirectIOXMLConverter/TraceLogger.cs, OPOSSDI.DirectIOXMLConverter, opossdi1.9.4, opos-0003";
			string version = string.Empty;

			if (sccs_id != null && sccs_id.Trim().Length > 0)
			{
				// With four comma-separated fields, the third becomes "Release=..." and the fourth
				// appends " Level=...". Fewer than three fields give an empty string.
				string[] sccs_attributes = sccs_id.Split(',');

				if (sccs_attributes.Length >= 3)
				{
					version = "Release=" + sccs_attributes[2].Trim();

					if (sccs_attributes.Length >= 4)
					{
						version = version + string.Format(" Level={0}", sccs_attributes[3].Trim());
					}
				}
			}

			return version;
		} // GetVersion


		public void Write(System.Diagnostics.TraceLevel traceLevel, string MethodName, string Message)
		{
			if (this.traceSwitch.Level != System.Diagnostics.TraceLevel.Off)
			{
				System.DateTime dt = System.DateTime.Now;
				string buffer = dt.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [DirectIOXMLConverter] <" + MethodName + "> : " + Message;

				// TraceLevel orders Off < Error < Warning < Info < Verbose, so a message passes
				// when its level is no more detailed than the switch's; for example, Info passes a
				// Verbose switch. Trace.WriteLine reaches every registered listener, so each line
				// lands in every device file opened so far.
				if (traceLevel <= this.traceSwitch.Level)
				{
					System.Diagnostics.Trace.WriteLine(buffer);
				}
			}

		} // Write

	} // end of class

} // end of namespace

namespace ibm.pos.serviceobjects
{

	/// <summary>
	/// Trace of one device class, written to its own file (oposgw.DeviceClass.out). The switch named
	/// after the device class (system.diagnostics/switches in the program's .config) turns it on;
	/// it is Off unless set there.
	/// </summary>
	public class SOTraceLogger
	{
		private System.Diagnostics.TraceSwitch traceSwitch;
		private System.Diagnostics.TextWriterTraceListener listener;
		private string prefix;

		public void InitializeTrace(string DeviceClass, string DeviceName)
		{
			ReleaseListener();
			this.traceSwitch = new System.Diagnostics.TraceSwitch(DeviceClass, DeviceName);
			this.prefix = " [" + DeviceClass + (string.IsNullOrEmpty(DeviceName) ? "" : ":" + DeviceName) + "] <";

			if (this.traceSwitch.Level == System.Diagnostics.TraceLevel.Off)
			{
				return;
			}

			string fileName = "oposgw." + DeviceClass + ".out";

			try
			{
				this.listener = new System.Diagnostics.TextWriterTraceListener(System.IO.File.Open(System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName), System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite));
			}
			catch (System.Exception)
			{
				try
				{
					// The user's profile folder, in its .ibmjpos subfolder.
					System.IO.DirectoryInfo folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".ibmjpos"));
					this.listener = new System.Diagnostics.TextWriterTraceListener(System.IO.File.Open(System.IO.Path.Combine(folder.FullName, fileName), System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite));
				}
				catch (System.Exception)
				{
					// tracing will effectively be disabled
					this.traceSwitch.Level = System.Diagnostics.TraceLevel.Off;
					return;
				}
			}

			System.Diagnostics.Trace.Listeners.Add(this.listener);
			Write(System.Diagnostics.TraceLevel.Info, "InitializeTrace", string.Format("using .NET CLR {0} under {1}", System.Environment.Version, System.Environment.OSVersion));
		} // InitializeTrace


		public bool isActive()
		{
			return this.traceSwitch != null && this.traceSwitch.Level != System.Diagnostics.TraceLevel.Off;
		} // isActive


		public void Write(System.Diagnostics.TraceLevel traceLevel, string MethodName, string Message)
		{
			System.Diagnostics.TextWriterTraceListener current = this.listener;

			if (isActive() && current != null && traceLevel <= this.traceSwitch.Level)
			{
				lock (current)
				{
					// Another program (the application or the device service) may have written to the file since.
					((System.IO.StreamWriter)current.Writer).BaseStream.Seek(0, System.IO.SeekOrigin.End);
					current.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + this.prefix + MethodName + "> : " + Message);
					current.Flush();
				}
			}
		} // Write


		public void WriteException(System.Diagnostics.TraceLevel traceLevel, string MethodName, System.Exception exception)
		{
			Write(traceLevel, MethodName, exception.ToString());
		} // WriteException


		public void ReleaseListener()
		{
			if (this.listener != null)
			{
				System.Diagnostics.Trace.Listeners.Remove(this.listener);
				this.listener.Close();
				this.listener = null;
			}
		} // ReleaseListener

	} // end of class


	/// <summary>
	/// The same logger under the name that the service objects and the service controller use.
	/// </summary>
	public class TraceLogger : SOTraceLogger
	{
		public void InitializeTrace()
		{
			InitializeTrace(System.Reflection.Assembly.GetEntryAssembly().GetName().Name, string.Empty);
		} // InitializeTrace

	} // end of class

} // end of namespace

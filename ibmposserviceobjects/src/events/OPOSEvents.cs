/*
 * Event handler signatures, one per event kind; each takes an object and that event's own
 * arguments type, in the standard .NET handler shape.
 */
using ibm.pos.serviceobjects.constants;


namespace ibm.pos.serviceobjects.events
{
    public delegate void DataEvent(object o, DataEventArgs e);
    public delegate void DirectIOEvent(object o, DirectIOEventArgs e);
    public delegate void ErrorEvent(object o, ErrorEventArgs e);
    public delegate void OutputCompleteEvent(object o, OutputCompleteEventArgs e);
    public delegate void StatusUpdateEvent(object o, StatusUpdateEventArgs e);
}

/*
 * Declares the handler signature for events that carry Device_EventArgs.
 */
namespace HART_viewer
{
	public delegate void Device_EventHandler(object sender, Device_EventArgs e);
}

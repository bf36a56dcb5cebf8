/*
 * Thrown by IpcCallMessage.Add when a completed message body fails deserialization.
 */
using System;

namespace DrareTro.Engineering.Ipc
{
	public class IpcCallCommException:Exception
	{
		public IpcCallCommException():base() {}
		public IpcCallCommException(string message):base(message) {}
	}
}

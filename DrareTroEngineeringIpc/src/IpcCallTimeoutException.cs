/*
 * Thrown by IpcCallClient.Exec when a nonzero timeout expires awaiting reply.
 */
using System;

namespace DrareTro.Engineering.Ipc
{
	public class IpcCallTimeoutException:Exception
	{
		public IpcCallTimeoutException():base() {}
		public IpcCallTimeoutException(string message):base(message) {}
	}
}

/*
 * Creates uninitialized queues; IpcCallClient and IpcCallServer call Initialize on each.
 */
namespace DrareTro.Engineering.Ipc
{
	public interface IPointToPointMessageQueueFactory
	{
		IPointToPointMessageQueue Create();
	}
}

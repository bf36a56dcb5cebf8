/*
 * One shared factory, reached only through Instance because the constructor is private.
 */
namespace DrareTro.Engineering.Ipc
{
	// factory that creates point to point message queue objects.
	public class PointToPointMessageQueueFactory:IPointToPointMessageQueueFactory
	{
		static PointToPointMessageQueueFactory instance=new PointToPointMessageQueueFactory();

		private PointToPointMessageQueueFactory()
		{
		}
		public static PointToPointMessageQueueFactory Instance
		{
			get
			{
				return instance;
			}
		}
		/// <summary>
		/// Each call returns a new queue, because Initialize accepts only one name per queue
		/// object.
		/// </summary>
		public IPointToPointMessageQueue Create()
		{
			return new PointToPointMessageQueue();
		}
	}
}

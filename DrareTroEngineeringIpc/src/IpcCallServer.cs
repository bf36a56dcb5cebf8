using System;
using System.Threading;

namespace DrareTro.Engineering.Ipc
{
	/// <summary>
	/// Server side of a call. A worker thread reads requests from the queue for its published name,
	/// runs the callback, and writes each reply to the calling client's own queue.
	/// </summary>
	public class IpcCallServer<TIn,TOut>:IDisposable
	{
		public delegate TOut CallbackHandler(IpcCallMessage<TIn> message);
		const int chunkSize=256;
		const int maxMessageCount=100;
		const string requestQueuePattern="__{0}";
		const string responseQueuePattern="__{0}__{1}";
		string publishedName;
		CallbackHandler callbackHandler=null;
		IPointToPointMessageQueueFactory factory;
		IPointToPointMessageQueue requestQueue;
		bool disposed=false;

		// Constructs the IpcCallServer
		public IpcCallServer(IPointToPointMessageQueueFactory factory,string publishedName,CallbackHandler callbackHandler)
		{
			if(publishedName==string.Empty)
				throw new ArgumentException("The published name cannot be an empty string.");
			if(publishedName==null)
				throw new ArgumentNullException("The published name cannot be null.");
			if(callbackHandler==null)
				throw new ArgumentNullException("Callback handler must not be null.");

			if(factory==null)
				throw new ArgumentNullException("Factory argument must not be null.");

			this.publishedName=publishedName;
			this.callbackHandler=callbackHandler;
			this.factory=factory;

			// Open a message queue object
			requestQueue=factory.Create();
			requestQueue.Initialize(string.Format(requestQueuePattern,publishedName),PointToPointMessageQueue.AccessMode.Read,chunkSize,maxMessageCount);

			// Discards requests left in the queue before this server started reading; done here, not
			// on the worker, so that a request sent as soon as the constructor returns is kept.
			requestQueue.Purge();

			// Launch worker thread
			new Thread(new ThreadStart(Worker)).Start();
		}

		// worker thread code
		void Worker()
		{
			// Checked at least once a second because of the 1000 ms dequeue wait, so Dispose stops
			// the loop within about a second.
			while(!disposed)
			{
				// Any failure, including an exception from the callback, drops the current request
				// and the loop moves on. The client gets no reply for it.
				try
				{
					// wait for maximum one second to receive a new message, otherwise
					// checks to see whether the thread needs to terminate. This will
					// prevent deadlocks in the view
					byte[] chunk=requestQueue.Dequeue(1000);
					if(chunk==null) 
						continue;

					// process messages until received incomplete message
					IpcCallMessage<TIn> requestMessage=new IpcCallMessage<TIn>();
					// Add returns true while more chunks of this request are expected. Each later
					// chunk gets up to 5 seconds, and a missing chunk abandons the request.
					while(requestMessage.Add(chunk))
					{
						// Read next chunk with timeout
						chunk=requestQueue.Dequeue(5000);
						if(chunk==null)
							throw new Exception();
					}

					// got request message, generate response and call view's response
					// handler
					IpcCallMessage<TOut> responseMessage=new IpcCallMessage<TOut>(requestMessage.ClientId,requestMessage.MessageId,callbackHandler(requestMessage),chunkSize);

					// write response to the response queue
					IPointToPointMessageQueue responseQueue=factory.Create();
					// A writer queue is opened for each reply, named from the client ID carried in
					// the request.
					responseQueue.Initialize(string.Format(responseQueuePattern,publishedName,responseMessage.ClientId),PointToPointMessageQueue.AccessMode.Write,chunkSize,maxMessageCount);
					
					chunk=responseMessage.GetNextChunk();
					while(chunk!=null)
					{
						responseQueue.Enqueue(chunk);
						chunk=responseMessage.GetNextChunk();
					}
					// The reply stays queued for the client, which holds the reading end.
					responseQueue.Dispose();
				}
				catch
				{
				}
			}
		}

		// Disposes the instance of IpcCallServer to release resources. 
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if(!disposed)
			{
				if(requestQueue!=null)
					requestQueue.Dispose();
			}
			disposed=true;
		}

		// Used for managed resources cleanup when called by a wrappper class i.e. a class which uses this class instance.
		~IpcCallServer()
		{
			Dispose(false);
		}
	}
}

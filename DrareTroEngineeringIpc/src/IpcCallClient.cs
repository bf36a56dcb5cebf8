using System;

namespace DrareTro.Engineering.Ipc
{
	/// <summary>
	/// Client side of a call. It sends a TIn request to the server published under a name and
	/// blocks until the TOut reply arrives.
	/// </summary>
	public class IpcCallClient<TIn,TOut>:IDisposable
	{
		const int chunkSize=256;
		const int maxMessageCount=100;
		/// <summary>
		/// These patterns must match IpcCallServer's exactly. Requests go to one shared queue per
		/// published name, and replies go to a queue per client ID.
		/// </summary>
		const string requestQueuePattern="__{0}";
		const string responseQueuePattern="__{0}__{1}";

		string publishName;
		IPointToPointMessageQueue requestQueue=null;
		IPointToPointMessageQueue responseQueue=null;
		Guid id;
		uint timeout=0;
		bool disposed=false;

		// Constructs the IPC call client with the specified {@link IPointToPointMessageQueueFactory} and the IPC server published name.
		public IpcCallClient(IPointToPointMessageQueueFactory factory,string publishName)
		{
			if(publishName==string.Empty)
				throw new ArgumentException("The published name cannot be an empty string.");
			
			if(publishName==null)
				throw new ArgumentNullException("The published name cannot be null.");

			// set the client ID
			id=Guid.NewGuid();

			this.publishName=publishName;

			// create message queue for sending call requests
			requestQueue=factory.Create();
			requestQueue.Initialize(string.Format(requestQueuePattern,publishName),PointToPointMessageQueue.AccessMode.Write,chunkSize,maxMessageCount);

			// create message queue for receiving call responses
			responseQueue=factory.Create();
			// The reply queue name includes this client's ID, so each client reads only replies
			// addressed to it.
			responseQueue.Initialize(string.Format(responseQueuePattern,publishName,Id),PointToPointMessageQueue.AccessMode.Read,chunkSize,maxMessageCount);
			// Drops any chunks already queued under this name so they are not read as part of a
			// reply.
			responseQueue.Purge();
		}

		// Gets the ID of this client.
		public Guid Id
		{
			get
			{
				return id;
			}
		}

		// The communication timeout value. If the duration of executing call has exceed the timeout value an IpcCallTimeoutException will be thrown.
		public uint Timeout
		{
			set
			{
				timeout=value;
			}
		}

		// Determines whether the server is currently connected.
		public bool ServerPresent
		{
			get
			{
				return requestQueue.RemotePeerPresent;
			}
		}

		// Disposes the instance of IpcCallClient to release resources.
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
				if(responseQueue!=null)
					responseQueue.Dispose();
			}
			disposed=true;
		}

		// Used for managed resources cleanup when called by a wrappper class i.e. a class which uses this class instance.
		~IpcCallClient()
		{
			Dispose(false);
		}

		public TOut Exec(TIn requestData)
		{
			IpcCallMessage<TIn> requestMessage=new IpcCallMessage<TIn>(Id,Guid.NewGuid(),requestData,chunkSize);
			// The reply must carry this call's IDs: a late reply to an earlier call is skipped.
			IpcCallMessage<TOut> responseMessage=new IpcCallMessage<TOut>(Id,requestMessage.MessageId);

			bool again=true;
			// The budget of this call; the Timeout set on the client stays as it is for the next call.
			uint remaining=timeout;

			// Each chunk is one queue message, and the whole request is written before any reply
			// is read.
			byte[] chunk=requestMessage.GetNextChunk();
			while(chunk!=null)
			{
				requestQueue.Enqueue(chunk);
				chunk=requestMessage.GetNextChunk();
			}

			// wait for response messages from the server. retrieve messages from the queue as they come through and collect
			// them into the response message object. if timeout has expired throw the relevant exception
			while(again)
			{
				// A timeout of 0 means waiting without limit.
				if(timeout!=0)
				{
					int startTickCount=Environment.TickCount;
					chunk=responseQueue.Dequeue(remaining);
					// Subtracts the elapsed time so the limit covers the whole reply rather than
					// each chunk. Example: with a timeout of 3000, a 1200 ms wait leaves 1800 for
					// the next chunk.
					remaining-=Math.Min(remaining,(uint)(Environment.TickCount-startTickCount));
					if(chunk==null) throw new IpcCallTimeoutException("Timeout expired.");
				}
				else
					chunk=responseQueue.Dequeue();
				
				// A chunk whose client or message ID does not match makes Add throw. It is skipped
				// and the loop keeps waiting.
				try
				{
					again=responseMessage.Add(chunk);
				}
				catch(InvalidOperationException)
				{
				}
			}
			

			return responseMessage.Data;
		}
	}
}

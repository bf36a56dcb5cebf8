using System;
using System.Runtime.InteropServices;

namespace DrareTro.Engineering.Ipc
{
	/// <summary>
	/// Wraps a Windows CE point-to-point message queue. Each instance is either the reader or the
	/// writer end of a named queue.
	/// </summary>
	public class PointToPointMessageQueue:IPointToPointMessageQueue
	{
		const uint TIMEOUT_INFINITE=0xFFFFFFFF;
		const int ERROR_INSUFFICIENT_BUFFER=122;
		const int WAIT_OBJECT_0=(0);
		const int NULL=0;

		[DllImport("coredll.dll",EntryPoint="CreateMsgQueue",SetLastError=true)]
		static extern IntPtr CreateMsgQueue(string lpszName,MsgQueueOptions lpOptions);
		[DllImport("coredll.dll",EntryPoint="GetMsgQueueInfo",SetLastError=true)]
		static extern bool GetMsgQueueInfo(IntPtr hMsgQ,ref MsgQueueInfo lpInfo);
		[DllImport("coredll.dll",EntryPoint="OpenMsgQueue",SetLastError=true)]
		static extern IntPtr OpenMsgQueue(IntPtr hSrcProc,IntPtr hMsgQ,MsgQueueOptions lpOptions);
		[DllImport("coredll.dll",EntryPoint="ReadMsgQueue",SetLastError=true)]
		static extern bool ReadMsgQueue(IntPtr hMsgQ,byte[] lpBuffer,int cbBufferSize,out int lpNumberOfBytesRead,uint dwTimeout,out int pdwFlags);
		[DllImport("coredll.dll",EntryPoint="WriteMsgQueue",SetLastError=true)]
		static extern bool WriteMsgQueue(IntPtr hMsgQ,byte[] lpBuffer,int cbDataSize,int dwTimeout,int dwFlags);
		[DllImport("coredll.dll",EntryPoint="CloseMsgQueue",SetLastError=true)]
		static extern bool CloseMsgQueue(IntPtr hMsgQ);
		[DllImport("coredll.dll",EntryPoint="WaitForSingleObject",SetLastError=true)]
		public static extern int WaitForSingleObject(IntPtr hHandle,uint dwMilliseconds);

		static IntPtr INVALID_HANDLE_VALUE=new IntPtr(-1);
		IntPtr queueHandle=INVALID_HANDLE_VALUE;

		// contains all the properties of a message queue
		MsgQueueInfo queueInfo=new MsgQueueInfo();

		string name;
		int messageSize;
		AccessMode accessMode;
		bool disposed=false;


		public string Name
		{
			get
			{
				return name;
			}
		}

		// specifies whether a queue is opened for reading or writing
		public enum AccessMode
		{
			Read=0,
			Write=1
		}
		
		/// <summary>
		/// Field order and types must match the native MSGQUEUEOPTIONS layout; reordering them
		/// breaks the native call.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		class MsgQueueOptions
		{
			/// <summary>
			/// Allows reads and writes even when the queue has no reader or writer at the other
			/// end.
			/// </summary>
			const int MSGQUEUE_ALLOW_BROKEN=2;
			public int dwSize;
			public int dwFlags;
			public int dwMaxMessages;
			public int cbMaxMessage;
			public int bReadAccess;

			public MsgQueueOptions(bool readAccess,int maxMessageCount,int maxMessageSize)
			{
				// The native call requires dwSize to hold the structure size.
				dwSize=Marshal.SizeOf(typeof(MsgQueueOptions));
				dwFlags=MSGQUEUE_ALLOW_BROKEN;
				dwMaxMessages=maxMessageCount;
				cbMaxMessage=maxMessageSize;
				bReadAccess=Convert.ToInt32(readAccess);
			}
		}

		// contains queue information such as the number of readers, writers, message count etc.
		[StructLayout(LayoutKind.Sequential)]
		struct MsgQueueInfo
		{
			/// <summary>
			/// Layout must match the native MSGQUEUEINFO structure, including the two 16-bit counts
			/// at the end.
			/// </summary>
			public int dwSize;
			public int dwFlags;
			public int dwMaxMessages;
			public int cbMaxMessage;
			public int dwCurrentMessages;
			public int dwMaxQueueMessages;
			public Int16 wNumReaders;
			public Int16 wNumWriters;
		}	
	
		// Creates or opens the named message queue for the specified access mode
		public void Initialize(string name,AccessMode accessMode,int maxMessageSize, int maxMessageCount)
		{
			if(string.IsNullOrEmpty(name)) throw new ArgumentException();
			// An instance can be initialized only once; a second call throws.
			if(!string.IsNullOrEmpty(this.name)) throw new InvalidOperationException();

			this.accessMode=accessMode;
			this.name=name;

			bool readAccess=(accessMode==AccessMode.Read);
			// Opening the same name from two processes, one for reading and one for writing, gives
			// the two ends of one queue.
			queueHandle=CreateMsgQueue(this.name,new MsgQueueOptions(readAccess,maxMessageCount,maxMessageSize));

			// CreateMsgQueue reports failure with a null handle, not INVALID_HANDLE_VALUE.
			if(queueHandle==(IntPtr)NULL)
				throw new InvalidOperationException();
		}

		// Adds a new message to the tail of the message queue.
		public void Enqueue(byte[] buffer)
		{
			// With a zero timeout, a write to a full queue fails at once and throws instead of
			// blocking.
			if(!WriteMsgQueue(queueHandle,buffer,buffer.Length,0,0))
				throw new InvalidOperationException();
		}

		public byte[] Dequeue(uint timeout)
		{
            //MSDN 关于WaitForSingleObject的说明
            //Return Value
            //Value	Meaning
            //WAIT_ABANDONED (0x00000080L)	After acquiring ownership of an abandoned undisposed object, the current thread retrieves the ownership of the object. An undisposed object is one that is in a signaled state with no owner. An object is also considered abandoned if the thread that owns the mutex terminates without releasing the mutex.
            //WAIT_OBJECT_0 (0x00000000L)	The state of the specified object is signaled.
            //WAIT_TIMEOUT (0x00000102L)	The time-out interval elapsed, and the object's state is nonsignaled.
            //WAIT_FAILED (0xFFFFFFFF)	There was an error.
			if(WaitForSingleObject(queueHandle,timeout)==WAIT_OBJECT_0)
				return Dequeue();

			// A timeout, a failure or an abandoned wait all give null, and callers treat null as a
			// timeout.
			return null;
		}

		public void Purge()
		{
			// The buffer size is the queue's maximum message size, read once from the queue info
			// and then cached.
			if(messageSize==0)	GetQueueInfo();

			// Reads with a zero timeout until a read fails, discarding every message.
			byte[] buffer=new byte[messageSize];
			int size,flags;
			while(ReadMsgQueue(queueHandle,buffer,messageSize,out size,0,out flags));
		}
		
		// Removes a message from the message queue.
		public byte[] Dequeue()
		{
			if(messageSize==0)	GetQueueInfo();

			byte[] buffer=new byte[messageSize];

			int size;	// bytes read
			int flags;	// timeout occured or not
			if(!ReadMsgQueue(queueHandle,buffer,buffer.Length,out size,TIMEOUT_INFINITE,out flags))
				throw new InvalidOperationException();

			// The returned buffer always has the queue's maximum message size. Bytes past the
			// number actually read stay zero.
			return buffer;
		}

		public int Dequeue(ref byte[] buffer)
		{
			int size;	// bytes read
			int flags;	// timeout occured or not
			if(!ReadMsgQueue(queueHandle,buffer,buffer.Length,out size,TIMEOUT_INFINITE,out flags))
				return 0;

			return size;
		}

		void GetQueueInfo()
		{
			queueInfo.dwSize=Marshal.SizeOf(typeof(MsgQueueInfo));
			GetMsgQueueInfo(queueHandle,ref queueInfo);
			messageSize=queueInfo.cbMaxMessage;
		}

		// Determines whether a peer is connected at the other end of the queue according to the AccessMode
		public bool RemotePeerPresent
		{
			get
			{
				// Queue info is re-read on every call, so the reader and writer counts are
				// current.
				GetQueueInfo();
				return	((accessMode==AccessMode.Read) && (queueInfo.wNumWriters>0)) || 
						((accessMode==AccessMode.Write) && (queueInfo.wNumReaders>0));
			}
		}

		// Gets the number of messages in the queue.
		public int Count
		{
			get
			{
				if(queueHandle==INVALID_HANDLE_VALUE)
					throw new InvalidOperationException();

				GetQueueInfo();
				return queueInfo.dwCurrentMessages;
			}
		}

		public void Close()
		{
			if(queueHandle!=INVALID_HANDLE_VALUE)
			{
				CloseMsgQueue(queueHandle);
				// The handle is reset so that a second Close, or a later Dispose, does nothing.
				queueHandle=INVALID_HANDLE_VALUE;
			}
		}

		public void Dispose()
		{
			Dispose(true);

			GC.SuppressFinalize(this);
		}


		private void Dispose(bool disposing)
		{
			if(!disposed)
			{
				if(queueHandle!=INVALID_HANDLE_VALUE)
					Close();
			}
			disposed=true;
		}

		// Used for managed resources cleanup when called by a wrappper class i.e. a class which uses this class instance.
		~PointToPointMessageQueue()
		{
			Dispose(false);
		}
	}
}

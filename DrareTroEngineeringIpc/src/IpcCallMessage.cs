using System;
using System.IO;
using System.Xml.Serialization;

namespace DrareTro.Engineering.Ipc
{
    /// <summary>
    /// One call message, either split into chunks for sending or rebuilt from received chunks. The
    /// data travels as XML produced by XmlSerializer.
    /// </summary>
    public class IpcCallMessage<TData>
    {
        private Guid clientId;
        private Guid messageId;
        private TData data;

        private int chunkSize = 0;
        private MemoryStream dataStream;
        int dataSizeLeft;

        /// <summary>
        /// Empty message for receiving. The IDs are taken from the first chunk added.
        /// </summary>
        public IpcCallMessage()
        {
            dataStream = new MemoryStream();
        }

        /// <summary>
        /// Empty message for receiving the reply to one call: chunks of any other client or
        /// message are refused by Add.
        /// </summary>
        public IpcCallMessage(Guid clientId, Guid messageId) : this()
        {
            this.clientId = clientId;
            this.messageId = messageId;
        }

        // create new ipc call message with the specified data.This is used when an application wants to create a request.
        public IpcCallMessage(Guid clientId, Guid messageId, TData data, int chunkSize)     
        {
            this.clientId = clientId;
            this.messageId = messageId;
            this.Data = data;

            // The header takes 16 + 16 + 4 = 36 bytes (two GUIDs and the length), so a chunk of 36
            // or fewer bytes leaves no room for data.
            if (chunkSize <= 16 + 16 + 4)
            {
                throw new ArgumentException("Chunk size must be greater than 36");
            }

            this.chunkSize = chunkSize;
        }

        // The message chunk size
        public int ChunkSize
        {
            get
            {
                return chunkSize;
            }
        }

        // The client ID. The client ID identifies the client which originated the
        // call message
        public Guid ClientId
        {
            get
            {
                return clientId;
            }
        }

        // The message id
        public Guid MessageId
        {
            get
            {
                return messageId;
            }
        }

        // Gets and sets the call message data.
        public TData Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;

                // serialize data into memory stream
                dataStream = new MemoryStream();

                XmlSerializer xs = new XmlSerializer(typeof(TData));
                xs.Serialize(dataStream, data);

                // Rewinds the stream because GetNextChunk treats position 0 as the first chunk,
                // which carries the length.
                dataStream.Seek(0, SeekOrigin.Begin);
            }
        }

        // Adds data chunk to this object. Use this method when receiving byte chunks from a message queue.
        public bool Add(byte[] chunk)
        {
            // read client id from data chunk
            MemoryStream ms = new MemoryStream(chunk);
            // A chunk read while the stream is at position 0 counts as the first one, and it must
            // carry a 4-byte length after the two IDs.
            BinaryReader br = new BinaryReader(ms);

            Guid chunkClientId = new Guid(br.ReadBytes(16));

            // An empty ID means not yet known, so the first chunk sets it. Later chunks must match
            // or InvalidOperationException is thrown.
            if (clientId == Guid.Empty)
            {
                clientId = chunkClientId;
            }
            else if (clientId != chunkClientId)
            {
                throw new InvalidOperationException("Invalid client id for the specified chunk");
            }

            // read message id from data chunk
            Guid chunkMessageId = new Guid(br.ReadBytes(16));

            if (messageId == Guid.Empty)
            {
                messageId = chunkMessageId;
            }
            else if (messageId != chunkMessageId)
            {
                throw new InvalidOperationException("Invalid message id for the specified chunk");
            }

            // if the message is to be started fresh, extract out the total length
            if (dataStream.Position == 0)
                dataSizeLeft = br.ReadInt32();

            // write the remaining bytes in the chunk into the message body stream
            dataStream.Write(chunk, (int)ms.Position, chunk.Length - (int)ms.Position);

            // as we descend into data, decrement the remaining count
            dataSizeLeft -= chunk.Length - (int)ms.Position;

            // Deserializes once the declared length has arrived. Example: length 300 with 256-byte
            // chunks. The first chunk brings 220 bytes and leaves 80, and the second brings 80 and
            // leaves 0.
            if (dataSizeLeft < 1)
            {
                // end of message so return false
                XmlSerializer xs = new XmlSerializer(typeof(TData));

                dataStream.Seek(0, SeekOrigin.Begin);

                // A body that does not read as TData is a communication error, not a chunk of
                // another message.
                try
                {
                    data = (TData)xs.Deserialize(dataStream);
                }
                catch (InvalidOperationException e)
                {
                    throw new IpcCallCommException(e.Message);
                }
                // Returning false means the message is complete and Data holds the deserialized
                // value.
                return false;
            }
            else
                // not the end of the message so return true
                return true;
        }

        // Gets the next 256 byte chunk from the serialized message byte stream.
        // Chunk format:
        //
        //     Client ID (16 bytes), Message ID (16 bytes), Message length (optional) , data (max 224 bytes each)
        //
        public byte[] GetNextChunk()
        {
            //if there's no more data left to send, return null
            if (dataStream.Position == dataStream.Length)
                return null;

            // first chunk contains message length
            bool first = dataStream.Position == 0;

            //contruct next chunk
            MemoryStream ms = new MemoryStream(chunkSize);
            BinaryWriter bw = new BinaryWriter(ms);

            //write client id
            bw.Write(clientId.ToByteArray());

            //write message id
            bw.Write(messageId.ToByteArray());

            // write body length
            if (first)
                bw.Write((int)dataStream.Length);

            // copy data bytes
            int count = (dataStream.Position + chunkSize - ms.Position <= dataStream.Length) ? (int)(chunkSize - ms.Position) : (int)(dataStream.Length - dataStream.Position);
            
            // Takes whatever fills the chunk up to chunkSize, or whatever remains. Example:
            // 256-byte chunks carry 220 data bytes in the first chunk and up to 224 in later ones.
            ms.Write(dataStream.GetBuffer(), (int)dataStream.Position, count);
            // GetBuffer reads the internal array directly without moving the stream, so Position
            // must be advanced here.
            dataStream.Position += count;

            // return copied bytes
            return ms.ToArray();
        }
    }
}

// Stand-in for ComponentAce zlib's ZStream (the library's Adler32 is in src/): only the members Net.cs calls,
// with the work handed to System.IO.Compression.ZLibStream (zlib format, as the library's defaults).
using System;
using System.IO;
using System.IO.Compression;

namespace ComponentAce.Compression.Libs.zlib
{
    public sealed class ZStream
    {
        const int Z_FINISH = 4;
        const int Z_SYNC_FLUSH = 2;
        const int Z_FULL_FLUSH = 3;
        const int Z_OK = 0;
        const int Z_STREAM_END = 1;
        const int Z_STREAM_ERROR = -2;
        const int Z_DATA_ERROR = -3;
        const int Z_BUF_ERROR = -5;

        public byte[] next_in;
        public int next_in_index;
        public int avail_in;
        public long total_in;

        public byte[] next_out;
        public int next_out_index;
        public int avail_out;
        public long total_out;

        ZLibStream m_Deflater;
        MemoryStream m_Compressed;
        int m_CompressedRead;
        bool m_Finished;

        ZLibStream m_Inflater;
        InputQueue m_Input;

        public int deflateInit(int level)
        {
            m_Compressed = new MemoryStream();
            m_Deflater = new ZLibStream(m_Compressed, ToCompressionLevel(level), true);
            m_CompressedRead = 0;
            m_Finished = false;
            return Z_OK;
        }

        public int deflate(int flush)
        {
            if (m_Compressed == null)
            {
                return Z_STREAM_ERROR;
            }
            long before = total_in + total_out;
            if (m_Deflater != null)
            {
                if (avail_in > 0)
                {
                    // The whole input is taken at once, so avail_in is always 0 on return, whereas
                    // the library's deflate can leave input unread when next_out fills; output
                    // that did not fit waits in m_Compressed for the next call.
                    m_Deflater.Write(next_in, next_in_index, avail_in);
                    next_in_index += avail_in;
                    total_in += avail_in;
                    avail_in = 0;
                }
                if (flush == Z_FINISH)
                {
                    m_Deflater.Dispose();
                    m_Deflater = null;
                    m_Finished = true;
                }
                else if (flush == Z_SYNC_FLUSH || flush == Z_FULL_FLUSH)
                {
                    // Both flush kinds get the same stream Flush here, whereas zlib's Z_FULL_FLUSH
                    // also resets the compression history, which Z_SYNC_FLUSH does not.
                    m_Deflater.Flush();
                }
            }
            byte[] pending = m_Compressed.GetBuffer();
            int count = Math.Min(avail_out, (int)m_Compressed.Length - m_CompressedRead);
            Buffer.BlockCopy(pending, m_CompressedRead, next_out, next_out_index, count);
            m_CompressedRead += count;
            next_out_index += count;
            avail_out -= count;
            total_out += count;
            if (m_Finished && m_CompressedRead == m_Compressed.Length)
            {
                return Z_STREAM_END;
            }
            return total_in + total_out == before ? Z_BUF_ERROR : Z_OK;
        }

        public int deflateEnd()
        {
            if (m_Deflater != null)
            {
                m_Deflater.Dispose();
            }
            m_Deflater = null;
            m_Compressed = null;
            return Z_OK;
        }

        public int inflateInit()
        {
            m_Input = new InputQueue();
            m_Inflater = new ZLibStream(m_Input, CompressionMode.Decompress);
            return Z_OK;
        }

        public int inflate(int flush)
        {
            if (m_Inflater == null)
            {
                return Z_STREAM_ERROR;
            }
            if (avail_in > 0)
            {
                m_Input.Add(next_in, next_in_index, avail_in);
                next_in_index += avail_in;
                total_in += avail_in;
                avail_in = 0;
            }
            int got = 0;
            try
            {
                while (avail_out > 0)
                {
                    m_Input.m_Starved = false;
                    int n = m_Inflater.Read(next_out, next_out_index, avail_out);
                    if (n == 0)
                    {
                        break;
                    }
                    next_out_index += n;
                    avail_out -= n;
                    total_out += n;
                    got += n;
                }
            }
            catch (InvalidDataException)
            {
                return Z_DATA_ERROR;
            }
            if (avail_out > 0 && !m_Input.m_Starved)
            {
                return Z_STREAM_END;
            }
            return got > 0 && flush != Z_FINISH ? Z_OK : Z_BUF_ERROR;
        }

        public int inflateEnd()
        {
            if (m_Inflater != null)
            {
                m_Inflater.Dispose();
            }
            m_Inflater = null;
            m_Input = null;
            return Z_OK;
        }

        /// <summary>
        /// .NET offers only four levels, so zlib's ten are grouped: 1 to 3 give Fastest, 9 gives
        /// SmallestSize, and 4 to 8, -1 or any out-of-range value give Optimal, whereas the library
        /// rejects levels outside -1 to 9 with Z_STREAM_ERROR.
        /// </summary>
        static CompressionLevel ToCompressionLevel(int level)
        {
            if (level == 0)
            {
                return CompressionLevel.NoCompression;
            }
            if (level >= 1 && level <= 3)
            {
                return CompressionLevel.Fastest;
            }
            if (level == 9)
            {
                return CompressionLevel.SmallestSize;
            }
            return CompressionLevel.Optimal;
        }

        // The compressed bytes handed in so far; m_Starved tells that the inflater asked for more than there was.
        sealed class InputQueue : Stream
        {
            readonly MemoryStream m_Data = new MemoryStream();
            int m_Read;
            public bool m_Starved;

            public void Add(byte[] buffer, int offset, int count)
            {
                m_Data.Write(buffer, offset, count);
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                int n = Math.Min(count, (int)m_Data.Length - m_Read);
                if (n == 0)
                {
                    m_Starved = true;
                    return 0;
                }
                Buffer.BlockCopy(m_Data.GetBuffer(), m_Read, buffer, offset, n);
                m_Read += n;
                return n;
            }

            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        }
    }
}

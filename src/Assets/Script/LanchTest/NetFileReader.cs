/*
 * Buffers a network stream in a fixed 3 MiB ring so packets can be searched and sliced across the
 * wraparound point. fill appends from the stream at m_Tail, while find, peek and read inspect or
 * consume from m_Head. Equal head and tail mean empty, and fill leaves one slot free so a full
 * buffer is not mistaken for an empty one.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;
public class NetFileReader {
	private readonly int m_BuferSize = 1024 * 1024 *3;  
	private byte[] m_Buffer;
	private int m_Head;
	private int m_Tail;
	private Stream stream;
	public NetFileReader(Stream stream)
	{
		m_Buffer = new byte[m_BuferSize];
		this.stream = stream;
	}	
	public int length()
	{
		// When wrapped, the count is the bytes up to the end plus those from 0, e.g. head 3145720
		// and tail 10 give 8 + 10 = 18.
		if(m_Head<m_Tail)
			return m_Tail-m_Head;
		else if(m_Head>m_Tail)
			return m_BuferSize-m_Head+m_Tail;
		else
			return 0;
	}
	public bool find(byte[] buf)
	{
		bool isFind = false;
		// Scanning needs more than the marker length buffered; bytes before the marker are dropped
		// one at a time, and a found marker is consumed.
		while (length()>NetConstant.PACK_COMPART_SIZE) {
			if (m_Head < m_Tail) {
				Array.Copy (m_Buffer, m_Head, buf, 0, NetConstant.PACK_COMPART_SIZE);
			} else {
				int first_half_count = m_BuferSize-m_Head;
				if(NetConstant.PACK_COMPART_SIZE<=first_half_count)
				{
					Array.Copy (m_Buffer, m_Head, buf, 0, NetConstant.PACK_COMPART_SIZE);
				}
				else
				{
					Array.Copy(m_Buffer, m_Head, buf, 0, first_half_count);
					Array.Copy(m_Buffer, 0, buf, first_half_count, NetConstant.PACK_COMPART_SIZE-first_half_count);
				}
			}
			if (Encoding.ASCII.GetString (buf).Contains (NetConstant.PACK_COMPART)) {
				isFind = true;
				break;
			} else {
				m_Head ++;
				if (m_Head >= m_BuferSize)
					m_Head -= m_BuferSize;
			}
		}
		if (isFind == false)
			return isFind;		
		m_Head+=NetConstant.PACK_COMPART_SIZE;
		if (m_Head >= m_BuferSize)
			m_Head -= m_BuferSize;
		return isFind;
	}
	public bool peek(byte[] buf,int len)
	{
		if (len == 0 || len > length ()) {
			return false;
		}
		if (m_Head < m_Tail) {
			Array.Copy (m_Buffer, m_Head, buf, 0, len);
		} else {
			int first_half_count = m_BuferSize - m_Head;
			if (len < first_half_count) {
				Array.Copy (m_Buffer, m_Head, buf, 0, len);
			} else {
				Array.Copy (m_Buffer, m_Head, buf, 0, first_half_count);
				Array.Copy (m_Buffer, 0, buf, first_half_count, (len - first_half_count));
			}
		}
		return true;
	}
	public int fill()
	{
		int c = 0;
		int n = 0;
		int k = 0;
		// With head at 0, filling up to the last index would make tail wrap onto head, so one byte
		// less is requested; a full buffer returns 0 without reading.
		if (m_Head <= m_Tail) {
			if (m_Head == 0) {
				n = 0;
				k = m_BuferSize - m_Tail - 1;
				if (k != 0) {
					n = stream.Read (m_Buffer, m_Tail, k);
					// A zero-byte Read marks the end of the stream and is reported as -1.
					if (n == 0) {
						return -1;
					} else {
						m_Tail += n;
					}
					c += n;
				}
			} else {
				k = m_BuferSize - m_Tail;
				n = stream.Read (m_Buffer, m_Tail, k);
				if (n == 0) {
					return -1;
				} else {
					m_Tail = (m_Tail + n) % m_BuferSize;
				}
				c += n;
				// When the first read reaches the end, tail has wrapped to 0, and the free space
				// before head, minus one slot, is filled next.
				if (n == k) {
					n = 0;
					k = m_Head - 1;
					if (k != 0) {
						n = stream.Read (m_Buffer, 0, k);
						if (n == 0) {
							return -1;
						} else {
							m_Tail += n;
						}
						c += n;
					}
				}
			}
		} else {
			n = 0;
			k = m_Head - m_Tail - 1;
			if (k != 0) {
				n = stream.Read (m_Buffer, m_Tail, k);
				if (n == 0) {
					return -1;
				} else {
					m_Tail += n;
				}
				c += n;
			}
		}
		return c;
	}
	public int getHead() {
		return m_Head;
	}
	public int read(byte [] buf,int len) {
		if (len == 0 || len > length ()) {
			return 0;
		}
		if (m_Head < m_Tail) {
			Array.Copy (m_Buffer, m_Head, buf, 0, len);
		} else {
			int first_half_count = m_BuferSize - m_Head;
			if (len <= first_half_count) {
				Array.Copy (m_Buffer, m_Head, buf, 0, len);
			} else {
				Array.Copy (m_Buffer, m_Head, buf, 0, first_half_count);
				Array.Copy (m_Buffer, 0, buf, first_half_count, (len - first_half_count));
			}
		}
		m_Head = (m_Head + len) % m_BuferSize;
		return len;
	}
}

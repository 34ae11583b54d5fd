/*
 * Computes an Adler-32 checksum over len bytes of buf from index, continuing from an earlier
 * checksum.
 */
namespace ComponentAce.Compression.Libs.zlib
{
	sealed class Adler32
	{
		// largest prime smaller than 65536
		private const int BASE = 65521;
		// NMAX is the largest n such that 255n(n+1)/2 + (n+1)(BASE-1) <= 2^32-1
		private const int NMAX = 5552;

		/// <summary>
		/// For example, adler 1 and the single byte 97 give s1 = 98 and s2 = 98, so the result is
		/// 0x00620062.
		/// </summary>
		internal long adler32(long adler, byte[] buf, int index, int len)
		{
			// A null buffer returns 1, the starting checksum.
			if(buf == null)
			{return 1L;}
			
			long s1 = adler & 0xffff;
			long s2 = (adler >> 16) & 0xffff;
			int k;
			
			while(len > 0)
			{
				// Each block holds at most NMAX bytes, so the sums cannot overflow before the
				// modulo steps; the unrolled loop and the remainder loop together consume the
				// whole block.
				k=len<NMAX?len:NMAX;
				len-=k;
				while(k>=16)
				{
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					s1+=(buf[index++]&0xff); s2+=s1;
					k-=16;
				}
				if(k != 0)
				{
					do
					{
						s1+=(buf[index++]&0xff); s2+=s1;
					}
					while(--k!=0);
				}
				s1%=BASE;
				s2%=BASE;
			}
			return((s2<<16)|s1);
		}
	}
	
}

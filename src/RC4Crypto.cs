/*
 * Implements RC4 as a CryptoBase. GetKey runs the key schedule over a fresh 256-byte box, and
 * EncryptEx XORs each input byte with the generated keystream. Decryption is the same call.
 */
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// Rc4加密方式
/// </summary>
public class RC4Crypto : CryptoBase
{
	//rc4加密
	public static RC4Crypto RC4 = new RC4Crypto();

	public override byte[] EncryptEx(byte[] data, string pass)
	{
		// Null data or pass yields null, and the encoded pass must be non-empty, since GetKey
		// indexes it modulo its length.
		if(data == null || pass == null) 
		{
            return null;
        }
		byte[] cipher = new byte[data.Length];
        long x = 0;
        long y = 0;

        byte[] key = GetKey(Encode.GetBytes(pass), 256);
        for (long i = 0; i < data.Length; i++)
        {
            x = (x + 1) % key.Length;
            y = (y + key[x]) % key.Length;
            byte tmp = key[x];
            key[x] = key[y];
            key[y] = tmp;
            byte a = data[i];
            byte b = key[(key[x] + key[y]) % key.Length];
            cipher[i] = (byte)(a ^ b);
        }
        return cipher;
	}

	public override byte[] DecryptEx(byte[] data, string pass)
	{
		// XOR with the same keystream undoes itself, so decrypting is re-encrypting with the same
		// pass.
		return EncryptEx (data, pass);
	}

	    //rc4的密匙是根据指定的流密匙构成的256位byte数组，要求在1到256个byte之间，我们采用GetKey方法生成这个密匙
    private static byte[] GetKey(byte[] pass, int kLen)
    {
        byte[] mBox = new byte[kLen];
        for (long i = 0; i < kLen; i++)
        {
            mBox[i] = (byte)i;
        }
        long j = 0;
        for (long i = 0; i < kLen; i++)
        {
            j = (j + mBox[i] + pass[i % pass.Length]) % kLen;
            byte tmp = mBox[i];
            mBox[i] = mBox[j];
            mBox[j] = tmp;
        }
        return mBox;
    }
}

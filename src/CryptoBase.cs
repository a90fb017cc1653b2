/*
 * Base for ciphers that transform bytes under a text pass, which subclasses can encode with the
 * shared UTF-8 Encode.
 */
using System.Text;

/// <summary>
/// 加密基类
/// </summary>
public abstract class CryptoBase
{
    //密钥文本的编码
    protected static readonly Encoding Encode = Encoding.UTF8;

    public abstract byte[] EncryptEx(byte[] data, string pass);

    public abstract byte[] DecryptEx(byte[] data, string pass);
}
